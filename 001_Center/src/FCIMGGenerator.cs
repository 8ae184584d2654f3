/*
 * Renders one image described as text into a 24-bit bitmap and encodes it to a named format. The
 * constructor stores the data, size and background colour as one entry, and getBinaryStream draws
 * entry 0 through getBitmap before saving it into a memory stream. The data holds rows split by
 * ';', and each row is a list of ',' separated runs written as colour_count, laid left to right.
 */
using System;
using System.Drawing ;
using System.Drawing.Imaging;
using System.IO ;
using System.Text ;
using System.Collections ;


public class FCIMGGenerator
{
	#region variables and constructor
	private int FEntryCounter = 0;
	private ArrayList FEntryData = new ArrayList();
	public FCIMGGenerator(string imageData_FCFormat, string width, string height, string bgcolor)
    {
		AddImgData(imageData_FCFormat, width, height , bgcolor);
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
	
	#region getBitmap
	private Bitmap getBitmap(int entry)
	{
		Hashtable entity = (Hashtable) FEntryData[entry];
		// Width and height arrive as strings, and Convert.ToInt16 throws on text that is not a
		// number or on values above 32767.
		Bitmap bitmap = new Bitmap(Convert.ToInt16(entity["width"]),Convert.ToInt16(entity["height"]), PixelFormat.Format24bppRgb);
		Graphics graphic = Graphics.FromImage(bitmap);
		// Clearing first matters because runs with an empty colour only advance the column, so
		// those pixels keep the background.
		graphic.Clear(System.Drawing.ColorTranslator.FromHtml("#" + entity["bgcolor"].ToString()));
		
		string imageString = entity["imageData_FCFormat"].ToString();
		string[] imageStringAlpha = imageString.Split(';');
		for (int i1=0; i1 < imageStringAlpha.Length; i1++)
		{
			string[] imageStringAlpha_Sub = imageStringAlpha[i1].Split(',');
			int pixCount = 0;
			for (int j=0; j < imageStringAlpha_Sub.Length; j++)
			{
				string[] imageColor__PixelCount = imageStringAlpha_Sub[j].Split('_');
				string pixColor = imageColor__PixelCount[0];
				// Every run needs a count after '_'; without it the index throws, and a count that
				// is not a number makes int.Parse throw.
				int pixRep = int.Parse(imageColor__PixelCount[1]);
				
				if (pixColor != string.Empty)
				{
					// Short colours are zero-padded on the left, so "ff" becomes "0000ff" before
					// the '#' is added.
					pixColor = (pixColor.Length < 6)? pixColor.PadLeft(6, '0') :  pixColor;
					
					for (int k = 1;  k <= pixRep; k++)
					{
						// Row i1 is the y coordinate and pixCount the x; SetPixel throws once a
						// row or run reaches past the bitmap size.
						bitmap.SetPixel(pixCount, i1, System.Drawing.ColorTranslator.FromHtml("#" + pixColor));
						pixCount++;
					}
				}
				else
				{
					pixCount = pixCount + pixRep;
				}
			}
		}
		graphic.Dispose();
		return bitmap;
	}
	#endregion

	#region getBitmap
	private Bitmap getBitmap()
	{
		return getBitmap(0);
	}
	#endregion
	
	#region getBinaryStream
	public MemoryStream getBinaryStream(string strFormat)
	{
		Bitmap objBitmap = getBitmap();
		MemoryStream memStream = new MemoryStream();
		
		switch(strFormat) 
		{
			case "gif":
			    objBitmap.Save(memStream,ImageFormat.Gif);
				break;
			case "png":
			    objBitmap.Save(memStream,ImageFormat.Png);
				break;
			case "jpeg":
			    objBitmap.Save(memStream,ImageFormat.Jpeg);
				break;
			case "tiff":
			    objBitmap.Save(memStream,ImageFormat.Tiff);
				break;
			default:
			    // Names other than the four listed fall back to BMP unless they equal one of two
			    // resource strings, which select JPEG.
			    if (strFormat == StringResources.GetString(-38092135) || strFormat == StringResources.GetString(-38092141))
			    {
			        objBitmap.Save(memStream,ImageFormat.Jpeg);
			    }
			    else
			    {
			        objBitmap.Save(memStream,ImageFormat.Bmp);
			    }
				break;
		}
		
		objBitmap.Dispose();
		return memStream;
	}

	#endregion
}
