/*
 * Turns posted chart data into a PDF or image, then either streams it back to the browser or saves
 * it under the application's Exports folder and writes a status message. Page_Load drives the
 * flow: getParameters reads and checks the request, getBinaryStream renders the bytes,
 * WriteToStream picks the destination, and writeOutput reports the outcome. The gzip option in the
 * des string sets closeConn. That flag chooses streaming (gzip=0) or saving, and later decides the
 * message format. Errors go through GetOut, which either adds to the trace text or writes a final
 * message and ends the response.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;

public class FCExporter : System.Web.UI.Page
{
    // Ecraser un fichier existant
    bool overwrite;
    // Renommer le fichier s'il existe déjà (true) ou s'arrêter (false)
    bool allowRename = true;
    // Format du suffixe de nom de fichier
    string suffixFormat = "";
    // Messages de trace
    string infoStr = String.Empty;
    // Sauver sur le serveur (false) ou non (true)
    bool closeConn = true;
    // Valeur du paramètre hOverwrite
    string overwriteValue;
    // Valeurs des paramètres de des qu'une requête ne donne pas
    string DesDefaultList = "gzip=0;type=pdf;filename=export;saveAs=1;bgcolor=ffffff";

    public FCExporter()
    {
    }

    /// <summary>
    /// Order matters: getParameters sets overwrite and closeConn, which WriteToStream and
    /// getMessageString read later. In streaming mode WriteToStream ends the response itself, so
    /// writeOutput is reached only when saving to the server.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Get Parameters
        Hashtable ht = getParameters();

        MemoryStream ms = getBinaryStream(((Hashtable)ht["des"])["type"].ToString(), (string)ht["resu"], (Hashtable)ht["des"]);

        // Output Generated Image
        object fileName = WriteToStream(ms, (Hashtable)ht["des"]);
        ms.Close();
        ms.Dispose();

        // Write output to Stream
        writeOutput(fileName, (Hashtable)ht["cont"]);
    }

    /// <summary>
    /// resu, hDirectory and hFileName are required, and a missing or blank value sends a fatal
    /// message through GetOut. fileAlphaMaskPath falls back to "none" and hOverwrite to an empty
    /// string, so overwrite is true only for the exact value "1".
    /// </summary>
    private Hashtable getParameters()
    {
        Hashtable @params = new Hashtable();
        @params["resu"] = Request["resu"];
        if (Request["resu"] == null || Request["resu"].Trim() == String.Empty)
            GetOut("FatalError", true);
        Hashtable @des = getDesParams(Request["des"]);
        @params["des"] = @des;
        Hashtable @cont = new Hashtable();
        @cont["hDirectory"] = Request["hDirectory"];
        if (Request["hDirectory"] == null || Request["hDirectory"].Trim() == String.Empty)
            GetOut("hDirectory", true);
        @cont["hFileName"] = Request["hFileName"];
        if (Request["hFileName"] == null || Request["hFileName"].Trim() == String.Empty)
            GetOut("hFileName", true);
        @cont["fileAlphaMaskPath"] = Request["fileAlphaMaskPath"];
        if (Request["fileAlphaMaskPath"] == null || Request["fileAlphaMaskPath"].Trim() == String.Empty)
        {
            AddTrace("Alpha mask path not supplied.");
            @cont["fileAlphaMaskPath"] = @cont["fileAlphaMaskPath"] == null || @cont["fileAlphaMaskPath"].ToString().Trim() == String.Empty ? "none" : @cont["fileAlphaMaskPath"];
        }

        @cont["hOverwrite"] = Request["hOverwrite"] == null ? String.Empty : Request["hOverwrite"];
        overwriteValue = @cont["hOverwrite"].ToString();
        overwrite = overwriteValue == "1";
        @params["cont"] = @cont;
        return @params;
    }

    /// <summary>
    /// Request values override defaults key by key, and any default key the request leaves out is
    /// filled in. For des "type=png|width=300" the result holds type=png and width=300 plus gzip=0,
    /// filename=export, saveas=1 and bgcolor=ffffff.
    /// </summary>
    private Hashtable getDesParams(string desString)
    {
        Hashtable dft = getDefaultList(DesDefaultList);

        string desString1 = desString;

        char[] fieldDelim = { '|', '=' };

        Hashtable des = getCustomParams(desString1, fieldDelim);
        // Rearrange DES as per DesDefaultList
        foreach (DictionaryEntry entry in dft)
        {
            // If the parameter is not defined, add the default value of
            // the parameter.
            if (des[entry.Key] == null)
                des[entry.Key] = entry.Value.ToString();
        }
        // gzip is always present after the defaults. "0", the default, selects streaming to the
        // browser, and any other value selects saving on the server.
        closeConn = des["gzip"].ToString().ToLower() == "0";
        return des;
    }

    /// <summary>
    /// The lowercased type picks the generator: pdf goes to FCPDFGenerator, and jpeg, jpg, png and
    /// gif go to FCIMGGenerator. Any other type ends with a fatal message.
    /// </summary>
    private MemoryStream getBinaryStream(string type, string logData, Hashtable des)
    {
        type = type.ToLower();

        MemoryStream ms = new MemoryStream();

        switch (type)
        {
            case "pdf":
                FCPDFGenerator pdfGen = new FCPDFGenerator(logData, des["width"].ToString(), des["height"].ToString(), des["bgcolor"].ToString());
                ms = pdfGen.getBinaryStream(type);

                break;

            case "jpeg":
            case "jpg":
            case "png":
            case "gif":
                FCIMGGenerator imgGen = new FCIMGGenerator(logData, des["width"].ToString(), des["height"].ToString(), des["bgcolor"].ToString());
                ms = imgGen.getBinaryStream(type);
                break;
            default:
                GetOut("FatalError|Invalid output type.", true);
                break;
        }
        return ms;
    }

    private object WriteToStream(System.IO.MemoryStream bs, Hashtable des)
    {
        // Streaming mode writes to Response.OutputStream, and save mode writes to a file opened by
        // getSaveStream.
        Hashtable fInfo = closeConn ? getOutputStream(des) : getSaveStream(des);
        bool ok = true;

        // A bool file name is treated as a failed save.
        if (fInfo["fileName"] is bool)
        {
            ok = false;
            GetOut("FatalError|Could not save file on server.", true);
        }
        else
        {
            System.IO.Stream @out;
            try
            {
                @out = (System.IO.Stream)fInfo["out"];
                bs.WriteTo(@out);
                @out.Flush();
                @out.Close();
                bs.Close();
            }
            catch (ArgumentNullException e)
            {
                // Either exception means the target stream was missing or already closed. The
                // failure is traced and the method returns false.
                AddTrace("Invalid Strem - " + e.Message);

                ok = false;
            }
            catch (System.ObjectDisposedException e)
            {
                AddTrace("Invalid Strem - " + e.Message);

                ok = false;
            }
            // In streaming mode the response body is the file itself, so the page stops here and
            // no status message is appended.
            if (closeConn)
                Response.End();
        }
        if (!ok)
            return false;
        else
            return fInfo["fileName"];
    }

    private void writeOutput(object fileName, Hashtable ht, string msg)
    {
        Response.Output.Write(getMessageString(getMessage(fileName, ht, msg)));
        Response.Flush();
        Response.End();
    }

    private void writeOutput(object fileName, Hashtable ht)
    {
        writeOutput(fileName, ht, String.Empty);
    }

    /// <summary>
    /// Builds key=value entries for the status message. wasOk is true only when fileName is a
    /// string, so a false from WriteToStream or GetOut turns the file details into N/A. newFileName
    /// becomes "\Exports\" plus the saved name, e.g. "\Exports\export.pdf".
    /// </summary>
    private System.Collections.ArrayList getMessage(object fileName, Hashtable ht, string msg)
    {
        System.Collections.ArrayList al = new System.Collections.ArrayList();
        bool blnFileName = fileName is string;
        int colorN = (blnFileName == false) ? 0 : 1;
        bool wasOk = colorN != 0;
        if (infoStr.Trim() != String.Empty)
            al.Add("trace=" + infoStr.Trim());
        al.Add("stat=The file " + (ht["hOverwrite"] == null ? overwriteValue : ht["hOverwrite"].ToString()));
        if (ht["hDirectory"] == null)
        {
            ht["hDirectory"] = "N/A";
        }
        if (ht["hFileName"] == null)
        {
            ht["hFileName"] = "N/A";
        }
        al.Add("hFileName=" + (wasOk ? ht["hFileName"].ToString() : "N/A"));
        al.Add("cont=" + (wasOk ? ht["hDirectory"].ToString() : "N/A"));
        al.Add("newFileName=" + (wasOk ? Regex.Replace("/Exports/", @"[/\\]", @"\") + fileName : String.Empty));
        // An explicit message wins; otherwise the result is "saved" or "aborted".
        al.Add("msg=" + (msg.Trim() != String.Empty ? msg.Trim() : (wasOk ? "saved" : "aborted")));
        al.Add("file=" + (wasOk ? "FWChart_dlgSave_macFFCloseTime=5000" : "N/A"));
        return al;
    }

    /// <summary>
    /// In query-string mode (closeConn false) each entry gets a leading "&amp;", e.g.
    /// "&amp;stat=...&amp;hFileName=...". Otherwise the entries are joined with no separator.
    /// </summary>
    private String getMessageString(ArrayList a)
    {
        String s = "";

        //We need to put the '&' chracter only for queryString mode.
        s = closeConn ? "" : "&";
        s += String.Join(closeConn ? "" : "&", ((string[])a.ToArray(typeof(string))));
        return s;
    }

    /// <summary>
    /// Only the directory's ReadOnly attribute is checked.
    /// </summary>
    static bool isWritable(string dir)
    {
        System.IO.DirectoryInfo dirinfo = new System.IO.DirectoryInfo(dir);
        return !((dirinfo.Attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly);
    }

    /// <summary>
    /// Opens a file under Exports for writing and returns the stream with its name in a table. A
    /// new name is created when the directory is writable. An existing name is replaced when
    /// overwrite is set and the file is not read-only. Otherwise, with allowRename, a suffix is
    /// added to the name.
    /// </summary>
    private Hashtable getSaveStream(Hashtable ht)
    {
        string fileName = ht["filename"].ToString();
        string ext = getOtherExtension(ht["type"].ToString());

        Hashtable inf = new Hashtable();
        inf["abort"] = true;
        System.IO.FileStream fs;
        string saveTo = "Exports/";
        if (saveTo.Trim() == String.Empty)
        {
            // Use Root level = Same as application directory
            saveTo = "\\";
        }
        // Replace all occurances of / or \ with single.
        saveTo = System.Text.RegularExpressions.Regex.Replace(saveTo, @"[/\\]", @"\");

        try
        {
            // MapPath turns the relative folder into a physical path. On failure the relative path
            // is kept and the error only goes to the trace.
            saveTo = System.Web.HttpContext.Current.Server.MapPath(saveTo);
        }
        catch (System.Web.HttpException ex)
        {
            //HttpException -The physical path does not exist on the server
            AddTrace(ex.Message);
        }

        if (!System.IO.Directory.Exists(saveTo))
        {
            GetOut("FatalError|Path does not exist.", true);
        }
        bool writable = isWritable(saveTo);
        // e.g. filename=export and type=jpg give "export.jpeg".
        inf["fileName"] = fileName + "." + ext;
        if (!System.IO.File.Exists(saveTo + inf["fileName"].ToString()))
        {
            if (writable)
            {
                fs = System.IO.File.Open(saveTo + inf["fileName"].ToString(), System.IO.FileMode.Create, System.IO.FileAccess.Write);
                inf["out"] = fs;
                return inf;
            }
            GetOut("INVALID_SAVE_PARAMETERS", true);
        }
        AddTrace("File already exists");
        if (overwrite)
        {
            AddTrace("Overwrite Option is True");
            if (new System.IO.FileInfo(saveTo + inf["fileName"].ToString()).IsReadOnly == true)
            {
                GetOut("FatalError|The file is read-only", true);
            }
            // FileMode.Create truncates the existing file before writing.
            fs = System.IO.File.Open(saveTo + inf["fileName"].ToString(), System.IO.FileMode.Create, System.IO.FileAccess.Write);
            inf["out"] = fs;
            return inf;
        }
        if (!allowRename)
        {
            GetOut("FatalError|A file with the same name already exists.", true);
        }
        AddTrace("Renaming file");
        // e.g. "export" becomes "export_" followed by 32 hex digits, "_" and a random number.
        fileName = fileName + "_" + getRandomSuffix();
        inf["fileName"] = fileName + "." + ext;
        if (writable)
        {
            AddTrace(
                "Using new File Name: " + inf["fileName"].ToString() + ".");
            fs = System.IO.File.Open(saveTo + inf["fileName"].ToString(), System.IO.FileMode.Create, System.IO.FileAccess.Write);
            inf["out"] = fs;
            return inf;
        }
        GetOut("INVALID_SAVE_PARAMETERS", true);
        inf["abort"] = false;
        AddTrace("Error...\r\n");
        return inf;
    }

    /// <summary>
    /// Sets the MIME type and content-disposition so the browser receives the file directly.
    /// saveas=1, the default, makes it an attachment, and other values show it inline. The empty
    /// file name marks success without a saved file.
    /// </summary>
    private Hashtable getOutputStream(Hashtable ht)
    {
        string fileName = ht["filename"].ToString();
        string ext = getOtherExtension(ht["type"].ToString());
        Response.ContentType = getMimeType(ht["type"].ToString());
        string saveAs = ht["saveas"].ToString().ToLower();

        Response.AddHeader("content-disposition", (saveAs == "1" ? "attachment" : "inline") + "; filename=" + fileName + "." + ext + ";");
        Hashtable tmp = new Hashtable();
        tmp["fileName"] = String.Empty;
        tmp["out"] = Response.OutputStream;
        return tmp;
    }

    /// <summary>
    /// Maps a type to a file extension, with jpg becoming jpeg, e.g. "JPG" gives "jpeg".
    /// </summary>
    private String getOtherExtension(String dir)
    {
        Hashtable h = getDefaultList("pdf=pdf;jpg=jpeg;jpeg=jpeg;png=png;bmp=bmp;gif=gif");
        dir = dir.ToLower();
        if (h[dir].ToString() == null)
        {
            return dir;
        }
        else
        {
            return h[dir].ToString();
        }
    }

    private string getMimeType(string dir)
    {
        // Entries are split only on ';' and '=', so values containing spaces, like the mp3 one,
        // are kept whole.
        Hashtable mime = getDefaultList("mp3=audio/mpeg mp3;flv=application/octet-stream application/x-shockwave-flash;swf=application/x-shockwave-flash application/octet-stream;gif=image/gif;bmp=image/x-bmp;jpg=image/jpeg;jpeg=image/jpeg;png=image/png;pdf=application/pdf");
        // The type is normalized first, so "jpg" resolves through "jpeg" to "image/jpeg".
        String extn = getOtherExtension(dir);
        String r = mime[extn].ToString() != null ? mime[extn].ToString() : String.Empty;
        return r;
    }

    /// <summary>
    /// The suffix is a 32-digit hex GUID, followed by a timestamp when suffixFormat is "date" or by
    /// a random non-negative integer otherwise. With suffixFormat empty, the random branch is used.
    /// </summary>
    private String getRandomSuffix()
    {
        String s = Guid.NewGuid().ToString("N");
        if (suffixFormat.ToLower() == "date")
        {
            s += "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
        }
        else
        {
            s += "_" + new Random().Next().ToString();
        }
        return s;
    }

    /// <summary>
    /// Splits on the first delimiter into entries, then splits each entry on the second. Only the
    /// first two parts count, so "a=b=c" stores a=b, and entries without a second part are dropped.
    /// Keys are lowercased, and a later duplicate key replaces an earlier one. Null or blank input
    /// gives an empty table.
    /// </summary>
    private Hashtable getCustomParams(String desString, char[] delim)
    {
        Hashtable d = new Hashtable();

        if (desString == null || desString.Trim() == String.Empty)
            return d;

        foreach (string s in desString.Split(delim[0]))
        {
            String[] kV = s.Split(delim[1]);
            if (kV.Length >= 2)
                d[kV[0].ToLower()] = kV[1];
        }
        return d;
    }

    /// <summary>
    /// Parses semicolon-separated name=value lists. Lowercasing turns the default "saveAs" into
    /// "saveas", the key that getOutputStream reads.
    /// </summary>
    private Hashtable getDefaultList(String d)
    {
        String s = d;
        return getCustomParams(s, new char[] { ';', '=' });
    }

    /// <summary>
    /// Adds to the trace text without ending the response.
    /// </summary>
    private void AddTrace(string msg)
    {
        GetOut(msg, false);
    }

    /// <summary>
    /// Known codes are replaced by their text and anything else is used as is, e.g.
    /// "FatalError|Invalid output type." is not a key and is shown verbatim. With endIt, the
    /// message is written as a failed result and the response ends. Otherwise it is added to
    /// infoStr, which getMessage sends as trace, with no separator between messages.
    /// </summary>
    private void GetOut(string msg, bool endIt)
    {
        Hashtable h = new Hashtable();
        h["FatalError"] = "Missing Input. Parameters";
        h["hDirectory"] = "Invalid Save Directory Path";
        h["hFileName"] = "Invalid Save File Name";
        h["GETFILE_CANCELLED"] = "Cancelled";
        h["WRITEON_CANCELLED"] = "Cancelled";
        h["HTTP_ERROR"] = "Http Error";
        h["INVALID_SAVE_PARAMETERS"] = "Invalid Save Parameters Received";
        h["EXE_ERROR"] = "Could not save file";

        String MM = (msg == null || msg.Trim() == String.Empty) ? "Invalid Error" : (h[msg] == null) ? msg : h[msg].ToString();
        if (endIt)
        {
            writeOutput(false, new Hashtable(), MM);
        }
        else
        {
            infoStr += MM;
        }
    }
}
