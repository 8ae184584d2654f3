/*
 * Wraps images described as text in a PDF 1.2 file built byte by byte in memory. The constructor
 * stores the data, size and background colour as entry 0, and getBinaryStream calls
 * getPDFByte(true). That method writes a header, two objects taken from resources, a page tree,
 * and then a page, a content stream and an image object for each entry. It ends with a
 * cross-reference table and trailer. Each object's byte offset is captured just before the object
 * is written, so the order of writes defines the table. Pixel runs become raw RGB bytes,
 * run-length compressed through PDFCompress when rle is true.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;

public class FCPDFGenerator
{
	#region variables and constructor
	/// <summary>
	/// AddImgData keeps this equal to FEntryData.Count, and it sets how many pages and image
	/// objects getPDFByte(bool) writes.
	/// </summary>
	private int FEntryCounter = 0;
	private ArrayList FEntryData = new ArrayList();
	public FCPDFGenerator(string imageData_FCFormat, string width, string height, string bgcolor)
    {
        AddImgData(imageData_FCFormat, width, height, bgcolor);
	}	
	#endregion

	#region getBinaryStream
	public MemoryStream getBinaryStream(string strFormat)
	{
        byte[] bytesOfImage = getPDFByte(true);
        MemoryStream memStream = new MemoryStream();
        // After Write, the stream position sits at its end, so a reader must seek to 0 first.
        memStream.Write(bytesOfImage, 0, bytesOfImage.Length);
		return memStream;
	}
	#endregion

	#region AddImgData
	private void AddImgData(string imageData_FCFormat, string width, string height, string bgcolor)
	{
        Hashtable entry = new Hashtable();
		entry.Add("width", width);
		entry.Add("height", height);
		entry.Add("bgcolor", bgcolor);
        entry.Add("imageData_FCFormat", imageData_FCFormat);
        FEntryData.Add(entry);
		FEntryCounter++;
	}
	#endregion
	
	#region getPDFByte
	private byte[] getPDFByte(int entry, bool rle)
	{
        MemoryStream memStream = new MemoryStream();
        // Image objects are numbered (entry + 2) * 3, so entry 0 is object 6 and entry 1 is object
        // 9, matching the reference written in each page object.
        int imgObjectNumber = (entry + 2) * 3;

        byte[] imageStream = getImgStream(entry, rle);
        // /Length has to be the exact byte count of the stream data, so it is taken after any
        // compression.
        int strLength = imageStream.Length;
        string width = getOnlyEntry("width", entry);
        string height = getOnlyEntry("height", entry);
        string imgPDFHeader = imgObjectNumber + " 0 obj\r\n<<\r\n/Type /XObject\r\n/Subtype /Image\r\n" +
                              (rle ? "/Filter /RunLengthDecode\r\n" : string.Empty) +
                              "/Width " + width + "\r\n" +
                              "/Height " + height + "\r\n" +
                              "/ColorSpace /DeviceRGB\r\n" +
                              "/BitsPerComponent 8\r\n" +
                              "/Length " + strLength + "\r\n>>\r\nstream\r\n";
        // ASCII encoding gives one byte per character, so the string length is also the number of
        // bytes to write.
        memStream.Write(GetByteString(imgPDFHeader), 0, imgPDFHeader.Length);
        memStream.Write(imageStream, 0, imageStream.Length);

        string imgPDFFooter = "endstream\r\nendobj\r\n";
        memStream.Write(GetByteString(imgPDFFooter), 0, imgPDFFooter.Length);
        // MemoryStream.ToArray still works after Close, so the bytes are returned intact.
        memStream.Close();
        return memStream.ToArray();
    }

    private byte[] getPDFByte(int entry)
    {
        return getPDFByte(entry, true);
    }
	
    private byte[] getFirstImgPDFByte()
    {
        return getPDFByte(0, true);
    }

    private byte[] getPDFByte()
    {
        return getPDFByte(true);
    }
    #endregion

    #region getPDFByte
    private byte[] getPDFByte(bool rle)
    {
        #region Initializing variables
        MemoryStream memStream = new MemoryStream();
        string strPDFContent = string.Empty;
        // Holds the cross-reference lines in object order: two header items from resources, then
        // one offset line per object.
        ArrayList strPDFObjOffset = new ArrayList();
        #endregion
        #region Writing PDF file header
        strPDFObjOffset.Add(StringResources.GetString(-38091674));
        strPDFObjOffset.Add(StringResources.GetString(-38091660));
        strPDFContent = "%PDF-1.2\r\n"; //PDF File Version.
        memStream.Write(GetByteString(strPDFContent), 0, strPDFContent.Length);
        #endregion
        #region Writing the first objects
        strPDFContent = StringResources.GetString(-38091355);
        strPDFObjOffset.Add(GetOffsetEntry((int)(memStream.Length)));
        memStream.Write(GetByteString(strPDFContent), 0, strPDFContent.Length);
        strPDFContent = StringResources.GetString(-38091323);
        strPDFObjOffset.Add(GetOffsetEntry((int)(memStream.Length)));
        memStream.Write(GetByteString(strPDFContent), 0, strPDFContent.Length);
        #endregion
        #region Writing the page list
        // Object 3 is the page tree; its kids are numbered ((cnt + 1) * 3) + 1, that is 4, 7, 10,
        // which equals the page object number ((cnt + 2) * 3) - 2 used below.
        strPDFContent = "3 0 obj\r\n<</Type /Pages /Kids [";
        for (int cnt = 0; cnt < FEntryCounter; cnt++)
        {
            strPDFContent += (((cnt + 1) * 3) + 1) + " 0 R  ";
        }
        strPDFContent += StringResources.GetString(-38091408) + FEntryCounter + "\r\n>> \r\nendobj\r\n";
        strPDFObjOffset.Add(GetOffsetEntry((int)(memStream.Length)));
        memStream.Write(GetByteString(strPDFContent), 0, strPDFContent.Length);
        #endregion
		#region writing pages and images.
        for (int cnt = 0; cnt < FEntryCounter; cnt++)
        {
            string width = getOnlyEntry("width", cnt);
            string height = getOnlyEntry("height", cnt);

            // Each entry takes three consecutive objects, page, content stream and image, for
            // example 4, 5 and 6 for entry 0 and 7, 8 and 9 for entry 1.
            strPDFContent = ((cnt + 2) * 3) - 2 + StringResources.GetString(-38091438) + width +
                            StringResources.GetString(-38108441) + height +
                            StringResources.GetString(-38090082) + (cnt + 1) +
                            StringResources.GetString(-38108441) + ((cnt + 2) * 3) +
                            StringResources.GetString(-38090043) + (((cnt + 2) * 3) - 1) +
                            StringResources.GetString(-38090206);
            strPDFObjOffset.Add(GetOffsetEntry((int)(memStream.Length)));
            memStream.Write(GetByteString(strPDFContent), 0, strPDFContent.Length);
            strPDFObjOffset.Add(GetOffsetEntry((int)(memStream.Length)));

            string strContentStream = getContentStream(cnt);
            memStream.Write(GetByteString(strContentStream), 0, strContentStream.Length);

            byte[] imgObject = getPDFByte(cnt, rle);
            strPDFObjOffset.Add(GetOffsetEntry((int)(memStream.Length)));
            memStream.Write(imgObject, 0, imgObject.Length);
        }
		#endregion
        #region Writing cross reference and end of file
        // Count - 1 skips the first header item, giving 4 + 3n for n images: 7 for one image, the
        // same value GetTrailer(int) defaults to.
        strPDFObjOffset[0] = (string)strPDFObjOffset[0] + (strPDFObjOffset.Count - 1) + StringResources.GetString(-38097855);
        // The offset passed is the length before the cross-reference is written, which is where
        // that table begins.
        string strTrailer = GetTrailer((int)(memStream.Length), strPDFObjOffset.Count - 1);
        string strXref = string.Join(string.Empty, (string[])strPDFObjOffset.ToArray(typeof(string)));
        memStream.Write(GetByteString(strXref), 0, strXref.Length);
        memStream.Write(GetByteString(strTrailer), 0, strTrailer.Length);
        string strEndOfFile = StringResources.GetString(-38090230);
        memStream.Write(GetByteString(strEndOfFile), 0, strEndOfFile.Length);
        #endregion
        memStream.Close();
        return memStream.ToArray();
	}
    #endregion

    #region getContentStream
    private string getContentStream()
    {
        return getContentStream(0);
    }

    private string getContentStream(int entry)
    {
        string width = getOnlyEntry("width", entry);
        string height = getOnlyEntry("height", entry);
        // The declared length is computed rather than measured: 24 plus the characters of width
        // and height joined, so "300" and "200" give 30.
        return ((entry + 2) * 3) - 1 + StringResources.GetString(-38090233) +
               (24 + (width + height).Length) + StringResources.GetString(-38090144) +
               width + StringResources.GetString(-38090124) +
               height + StringResources.GetString(-38090176) +
               (entry + 1) + StringResources.GetString(-38090159);
    }
    #endregion

    #region GetOffsetEntry
    private string GetOffsetEntry(int offset)
    {
        // Offsets are zero-padded to ten digits, so 15 becomes "0000000015".
        return offset.ToString().PadLeft(10, '0') + StringResources.GetString(-38089793);
    }
    #endregion

    #region GetTrailer
    private string GetTrailer(int offset)
    {
        return GetTrailer(offset, 7);
    }

    private string GetTrailer(int offset, int objectCount)
    {
        return StringResources.GetString(-38089856) + objectCount.ToString() +
               StringResources.GetString(-38089752) + offset.ToString() +
               StringResources.GetString(-38097855);
    }
    #endregion

	#region getImgStream
    private byte[] getImgStream()
    {
        return getImgStream(0, true);
    }

	private byte[] getImgStream(int entry, bool rle)
	{
		string strHexaData = getOnlyEntry("imageData_FCFormat", entry);
		string imgBackgroundColor = getOnlyEntry("bgcolor", entry);
		MemoryStream memStream = new MemoryStream();
        int imgWidth;
        int imgHeight;
        int.TryParse(getOnlyEntry("width", entry), out imgWidth);
        int.TryParse(getOnlyEntry("height", entry), out imgHeight);

        string[] imageStringAlpha = strHexaData.Split(';');
        // Rows beyond the declared height are ignored, so extra ';' segments are dropped.
        for (int i1 = 0; i1 < imageStringAlpha.Length && i1 < imgHeight; i1++)
        {
            string[] imageStringAlpha_Sub = imageStringAlpha[i1].Split(',');
            int pixCount = 0;
            for (int j = 0; j < imageStringAlpha_Sub.Length; j++)
            {
                string[] imageColor__PixelCount = imageStringAlpha_Sub[j].Split('_');
                // Here an empty colour takes the background colour, whereas FCIMGGenerator skips
                // such pixels.
                string pixColor = imageColor__PixelCount[0] != string.Empty ? imageColor__PixelCount[0] : imgBackgroundColor;
                pixColor = (pixColor.Length < 6) ? pixColor.PadLeft(6, '0') : pixColor;
                // Runs are clipped to the remaining width: with width 4 and pixCount 0, a run of 6
                // writes only 4 pixels, and a run without '_count' throws.
                int pixRep = Math.Min(int.Parse(imageColor__PixelCount[1]), imgWidth - pixCount);
                byte[] pixBytes = GetHexaBytes(pixColor);

                for (int k = 0; k < pixRep; k++)
                {
                    // Three bytes are written per pixel, one each for red, green and blue, as
                    // /DeviceRGB with 8 bits per component expects.
                    memStream.Write(pixBytes, 0, 3);
                }
                if (pixRep > 0)
                {
                    pixCount += pixRep;
                }
            }
        }
        memStream.Close();
        if (rle)
        {

            // RLECompress produces the run-length encoding that the /RunLengthDecode filter, added
            // by getPDFByte when rle is true, reads back.
            return new PDFCompress(memStream.ToArray()).RLECompress();
        }
        return memStream.ToArray();
	}
	#endregion
	
	#region GetHexaBytes
	private byte[] GetHexaBytes(string hexaString)
	{
        // Null or blank input becomes black, which is three zero bytes.
        if (hexaString == null || hexaString.Trim().Length == 0)
        {
            hexaString = "000000";
        }
        // Characters that are not hex digits, such as '#', are stripped and an odd length gets a
        // leading 0, so "ff8000" yields 0xff, 0x80, 0x00 and "abc" yields 0x0a, 0xbc.
        hexaString = System.Text.RegularExpressions.Regex.Replace(hexaString, @"[^0-9a-fA-F]", string.Empty);
        if (hexaString.Length % 2 != 0)
        {
            hexaString = "0" + hexaString;
        }
        int len = hexaString.Length / 2;
        byte[] array = new byte[len];
        for (int i = 0; i < len; i++)
        {
            string tmp = hexaString.Substring(i * 2, 2);
            array[i] = byte.Parse(tmp, System.Globalization.NumberStyles.HexNumber);
        }
        return array;

	}
	#endregion

	#region getOnlyEntry
	private string getOnlyEntry(string entryKey)
	{
		return getOnlyEntry(entryKey, 0);
	}
	
	private string getOnlyEntry(string entryKey, int imgNo)
	{
		// The null key is replaced because the Hashtable indexer throws on a null key; a missing
		// key yields an empty string, while an out-of-range imgNo throws from the ArrayList.
		if (entryKey == null)
			entryKey = string.Empty;
        Hashtable entry = (Hashtable)FEntryData[imgNo];
		if (entry[entryKey] != null)
		{
		    return entry[entryKey].ToString();
		}
		else
		{
		    return string.Empty;
		}
	}
     #endregion

    #region GetByteString
    private byte[] GetByteString(string strVal)
    {
        if (strVal == null)
            strVal = string.Empty;
        return Encoding.ASCII.GetBytes(strVal);
    }
	#endregion
}
