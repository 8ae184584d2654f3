using System.IO ;

/// <summary>
/// Run-length encoder whose output uses the encoding of the PDF RunLengthDecode filter.
/// </summary>
public class PDFCompress
{
	byte[] uncompressed;
	MemoryStream fmemoryStream = new MemoryStream();

	public PDFCompress(byte[] UnCompressed)
	{
		uncompressed = UnCompressed;
	}

	int WriteDuplicate(int count, byte val)
	{
        // A length byte of 257 - n repeats the next byte n times, e.g. 3 copies give 254; n ranges
        // from 2 to 128.
        fmemoryStream.WriteByte((byte)(257 - count));
        fmemoryStream.WriteByte(val);
		count=1;
		return count;
	}

	void WriteUnique(MemoryStream nonDupOut)
	{
        // A length byte of n - 1 copies the next n bytes literally; n ranges from 1 to 128.
        fmemoryStream.WriteByte((byte)(nonDupOut.Length - 1));
        fmemoryStream.Write(nonDupOut.ToArray(), 0, (int)nonDupOut.Length);
        nonDupOut.SetLength(0);
	}
	
	public byte[] RLECompress()
	{
        MemoryStream nonDupOut = new MemoryStream();
		int count=1;
		byte val=0x00;
		byte next=0x00;

		// Each byte is compared with the next one; the last byte is handled after the loop.
		for(int i=0;i<(uncompressed.Length-1);i++)
		{
			val=uncompressed[i];
			next=uncompressed[i+1];

			//This is a repeat
			if (val==next)
			{
				//If this is a start of a repeat and we have a bunch gathered
				//then write the unique bytes.
			    if (nonDupOut.Length > 0)
			    {
			        WriteUnique(nonDupOut);
			    }
				count++;
				//Can only have up to 128 in a count.
				if (count>128) 
				{
					// At 129 equal bytes, 128 are written out and the count restarts at 1.
					count=WriteDuplicate(count-1,val);
				}
			}
			else
			{
				//If its only 1 repeat, we need to write it out.
				if (count==1)
				{
					nonDupOut.WriteByte(val);
				}
				//If this is the end of repeated duplicates, store num of dupes and val.
				if (count>1) 
				{
					count=WriteDuplicate(count,val);
				}
				// Max number of unique bytes to represent is 128
				// if we have 128 then this is the max, dump and start new
				if (nonDupOut.Length==128)
				{
					WriteUnique(nonDupOut);
				}
			}
		}
		
		//If we have had repeat data
		//Then dump it.
		if (count>1) 
		{
			count=WriteDuplicate(count,val);
		}
		else
		{
			// if not dump the buffer of non repeats
			nonDupOut.WriteByte(next);
			WriteUnique(nonDupOut);
		}
		
		//Write out EOF
        fmemoryStream.WriteByte((byte)0x80);

        nonDupOut.Close();
        fmemoryStream.Close();
        // ToArray still works after Close on a MemoryStream.
        return fmemoryStream.ToArray();
	}
}
