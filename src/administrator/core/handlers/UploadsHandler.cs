/*
 * Serves the admin file manager for the uploads area: one request can upload a file, list a folder
 * as HTML tiles, list all folders as JSON, create a folder, or delete a file or folder. Every path
 * the client sends goes through PhysicalPath, which maps it under the application root and throws
 * unless it lies inside the uploads folder. The action methods rely on that check before touching
 * the disk. The handler is not reusable and returns itself as its own route handler.
 * ProcessRequest catches any exception and writes it back as plain text prefixed with "Error: ".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Routing;
using System.Web.Script.Serialization;
using VQData;
using VQModel;
using BRARALOR.administrator.common;
using System.IO;

namespace BRARALOR.administrator.core.handlers
{
    public class UploadsHandler : IHttpHandler, IRouteHandler
    {
        /// <summary>The file types the manager lists, and the videos the lecture page plays; no type the server runs.</summary>
        static readonly string[] allowed = { ".xlsx", ".xls", ".doc", ".docx", ".txt", ".zip", ".rar", ".jpg", ".gif", ".png", ".jpeg", ".mp3", ".avi", ".mid", ".pdf", ".mp4", ".m4v" };

        /// <summary>
        /// Each action key is tested on its own, so a request carrying several keys runs each
        /// matching branch in turn and their outputs are concatenated in one response.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.Expires = -1;
            var folder_image = "uploads";
            var serializer = new JavaScriptSerializer();

            try
            {
                //UploadFile
                if (context.Request.Params.AllKeys.Contains("folder_upload"))
                {
                    #region [upload file]

                    // A missing form value makes folder_dir null, and PhysicalPath then throws;
                    // the catch below turns that into an "Error: " reply.
                    var folder_dir = context.Request.Form["folder_upload"];

                    //Create folder
                    CreateFolder(folder_dir);

                    //Dir
                    var dir = PhysicalPath(folder_dir);

                    //file
                    var file = context.Request.Files["Filedata"];


                    // If no "Filedata" part was posted, file is null and this line throws into the
                    // catch.
                    var filename = file.FileName;

                    // Lowercasing first makes the extension check case-insensitive, so "Photo.JPG"
                    // passes as ".jpg". FileInfo.Name also keeps only the last path segment, so a
                    // client name with folder parts is reduced to the bare file name.
                    var item = new FileInfo(filename.ToLower());
                    if (!allowed.Contains(item.Extension))
                    {
                        throw new UnauthorizedAccessException("Invalid file: " + filename);
                    }

                    // The saved name is the lowercased stem passed through Helper.StripUnicode,
                    // plus the lowercased extension.
                    var path = BRARALOR.administrator.common.Helper.StripUnicode(Path.GetFileNameWithoutExtension(item.Name)) + item.Extension;

                    //Save
                    file.SaveAs(Path.Combine(dir, path));

                    // The reply is the refreshed tile listing of the target folder, so the client
                    // can redraw it right after the upload.
                    var result = this.ShowFileByFolder(folder_dir);

                    context.Response.Write(result);

                    #endregion
                }


                //ShowFile
                if (context.Request.Params.AllKeys.Contains("show_file"))
                {
                    context.Response.ContentType = "text/plain";
                    context.Response.Write(this.ShowFileByFolder(context.Request["show_file"]));
                }

                //show folder
                if (context.Request.Params.AllKeys.Contains("show_folder"))
                {
                    // The JSON reply is the flat folder list from GetDirInfo, always starting at
                    // the uploads root.
                    var result = serializer.Serialize(this.GetDirInfo(PhysicalPath(folder_image)));

                    context.Response.ContentType = "application/json";
                    context.Response.Write(result);
                }

                //add folder
                if (context.Request.Params.AllKeys.Contains("folder_add"))
                {
                    string folder_add = context.Request.Form["folder_add"];
                    // All spaces are removed, not only the ends, so " uploads/my docs " becomes
                    // "uploads/mydocs".
                    folder_add = folder_add.Trim().Replace(" ", "");

                    this.CreateFolder(folder_add);

                    var result = serializer.Serialize(this.GetDirInfo(PhysicalPath(folder_image)));

                    context.Response.ContentType = "application/json";
                    context.Response.Write(result);
                }

                //delete folder or file
                if (context.Request.Params.AllKeys.Contains("deletef"))
                {
                    this.DeleteFileOrFolder(context.Request.Form["deletef"]);
                    // The tile listing after a delete comes from the separate "select" value, the
                    // folder the client is showing, not from the deleted path.
                    context.Response.Write(this.ShowFileByFolder(context.Request["select"]));
                }
            }
            catch (Exception ex)
            {
                context.Response.Write("Error: " + ex.Message);
            }



        }


        /// <summary>
        /// Gets the content.
        /// </summary>
        /// <param name="Root">The root.</param>
        /// <returns></returns>
        string[] GetDirInfo(string Root)
        {
            var result = new List<string>();

            result.Add("uploads");

            //Host
            var host = System.Web.HttpRuntime.AppDomainAppPath;

            // The lambda is declared as null first so that its body can call itself for the
            // recursion.
            Action<DirectoryInfo> Recurse = null;
            Recurse = parent =>
            {
                foreach (DirectoryInfo child in parent.GetDirectories())
                {
                    var url = child.FullName;


                    url = url.Replace(host, string.Empty);

                    url = url.Replace("\\", "/");

                    result.Add(url);

                    Recurse.Invoke(child);
                }
            };
            // The list always starts with the literal "uploads"; Root only decides where the walk
            // over subfolders begins.
            Recurse.Invoke(new DirectoryInfo(Root));

            return result.ToArray();
        }

        /// <summary>
        /// Load files and folders
        /// </summary>
        /// <param name="path_dir"></param>
        /// <returns></returns>
        string ShowFileByFolder(string path_dir)
        {
            // A folder that does not exist yields an empty string rather than an empty row.
            var result = string.Empty;

            var directory = PhysicalPath(path_dir);

            if (Directory.Exists(directory))
            {
                result = "<div class=\"row\">";

                string[] files = new DirectoryInfo(directory).GetFiles().OrderByDescending(f => f.CreationTime).Select(f => f.Name).ToArray();

                //list folder
                var folder = new DirectoryInfo(directory).GetDirectories().OrderByDescending(d => d.CreationTime).Select(d => d.Name);

                // Folders come first and files after, each group newest first; Union drops a name
                // that appears in both.
                var entries = folder.Union(files).Distinct().ToArray();

                foreach (var v in entries)
                {
                    var url = HttpUtility.HtmlEncode(VirtualPath(path_dir) + "/" + Path.GetFileName(v));
                    var name = HttpUtility.HtmlEncode(Path.GetFileName(v));
                    // An entry with no extension counts as a folder. Each extension test below can
                    // match at most one group, so the order of the ifs does not matter. Allowed
                    // types with no group here, such as .mp4 and .m4v, keep "UNKNOW" and get the
                    // default icon.
                    var type = "UNKNOW";

                    var extension = Path.GetExtension(v);

                    //Folder
                    if (string.IsNullOrEmpty(extension))
                    {
                        type = "FOLDER";
                    }

                    //excel
                    if (extension.Equals(".xlsx", StringComparison.InvariantCultureIgnoreCase) | extension.Equals(".xls", StringComparison.InvariantCultureIgnoreCase))
                    {
                        type = "EXCEL";
                    }

                    //[Word]
                    if (extension.Equals(".doc", StringComparison.InvariantCultureIgnoreCase) | extension.Equals(".docx", StringComparison.InvariantCultureIgnoreCase))
                    {
                        type = "WORD";
                    }

                    //[txt]
                    if (extension.Equals(".txt", StringComparison.InvariantCultureIgnoreCase))
                    {
                        type = "TXT";
                    }

                    //[ZIP]
                    if (extension.Equals(".zip", StringComparison.InvariantCultureIgnoreCase) | extension.Equals(".rar", StringComparison.InvariantCultureIgnoreCase))
                    {
                        type = "ZIP";
                    }

                    //[Image]
                    if (extension.Equals(".jpg", StringComparison.InvariantCultureIgnoreCase) | extension.Equals(".gif", StringComparison.InvariantCultureIgnoreCase) | extension.Equals(".png", StringComparison.InvariantCultureIgnoreCase) | extension.Equals(".jpeg", StringComparison.InvariantCultureIgnoreCase))
                    {
                        type = "IMG";
                    }

                    //[Media]
                    if (extension.Equals(".mp3", StringComparison.InvariantCultureIgnoreCase) | extension.Equals(".avi", StringComparison.InvariantCultureIgnoreCase) | extension.Equals(".mid", StringComparison.InvariantCultureIgnoreCase))
                    {
                        type = "MEDIA";
                    }

                    //[PDF]
                    if (extension.Equals(".pdf", StringComparison.InvariantCultureIgnoreCase))
                    {
                        type = "PDF";
                    }

                    result += "<div class=\"col-sm-2\" style=\"margin-bottom:7px;\" >";
                    result += "<div class=\"thumbnail\">";
                    result += "<input type=\"checkbox\" name=\"urlfiles\" value='" + url + "' class=\"pull-left\" />";
                    result += "<button type=\"button\" class=\"close\"  name='" + url + "' aria-hidden=\"true\">&times;</button>";

                    switch (type)
                    {
                        case "FOLDER":
                            result += "<img src='/administrator/templates/icons/folder.png' alt='" + name + "' >";
                            break;

                        case "EXCEL":
                            result += "<img src='/administrator/templates/icons/excel.png' alt='" + name + "' >";
                            break;

                        case "WORD":
                            result += "<img src='/administrator/templates/icons/word.png' alt='" + name + "' >";
                            break;

                        case "TXT":
                            result += "<img src='/administrator/templates/icons/txt.png' alt='" + name + "' >";
                            break;

                        case "ZIP":
                            result += "<img src='/administrator/templates/icons/rar.png' alt='" + name + "' >";
                            break;

                        case "MEDIA":
                            result += "<img src='/administrator/templates/icons/media.png' alt='" + name + "' >";
                            break;

                        case "IMG":
                            // Images are shown as themselves, scaled to 48×48, instead of a type
                            // icon.
                            result += "<img style=\"width: 48px; height: 48px\" src='" + (url) + "' alt='" + name + "'>";
                            break;

                        case "PDF":
                            result += "<img src='/administrator/templates/icons/pdf.png' alt='" + name + "' >";
                            break;

                        default:
                            result += "<img src='/administrator/templates/icons/unknow.png' alt='" + name + "'>";
                            break;
                    }

                    //file name

                    if (Path.GetFileName(v).Length > 8)
                    {
                        // Long names are cut to their first eight characters, so
                        // "presentation.pdf" is shown as "presenta...".
                        result += "<p>" + HttpUtility.HtmlEncode(Path.GetFileName(v).Substring(0, 8)) + "...</p>";
                    }
                    else
                    {
                        result += "<p>" + name + "</p>";
                    }



                    result += "</div>";
                    result += "</div>";
                }

                result += "</div>";
            }

            return result;
        }

        #region Support

        /// <summary>
        /// Virtual path
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        string VirtualPath(string dir)
        {
            // The application's virtual root is prefixed to dir and backslashes become slashes. A
            // root of "/" and "uploads\a" gives "/uploads/a".
            var result = HttpRuntime.AppDomainAppVirtualPath + dir;

            result = result.Replace("\\", "/");

            return result;
        }

        /// <summary>
        /// Physical Path
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        string PhysicalPath(string dir)
        {
            // The leading slash is trimmed so that Path.Combine treats dir as relative to the
            // application root.
            var result = Path.Combine(HttpRuntime.AppDomainAppPath, dir.TrimStart('/'));

            result = result.Replace('/', Path.DirectorySeparatorChar);

            // The trailing separator on root stops a sibling such as "uploads2" from passing the
            // prefix test.
            var root = Path.GetFullPath(Path.Combine(HttpRuntime.AppDomainAppPath, "uploads"));
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }

            var full = Path.GetFullPath(result);
            // Only the uploads folder and paths below it pass. "uploads" passes through the
            // equality branch, "uploads/a" through the prefix branch, and "bin" or
            // "uploads/../bin" throws. The un-normalized combined path is returned.
            if (!full.StartsWith(root, StringComparison.Ordinal) && !(full + Path.DirectorySeparatorChar).Equals(root, StringComparison.Ordinal))
            {
                throw new UnauthorizedAccessException("Invalid path: " + dir);
            }

            return result;
        }


        /// <summary>
        /// Xóa file or folder
        /// </summary>
        /// <param name="path"></param>
        void DeleteFileOrFolder(string path)
        {
            var dir = PhysicalPath(path);

            // Deleting the uploads root itself is refused; only entries below it can be removed.
            if (Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar).Equals(Path.GetFullPath(PhysicalPath("uploads")).TrimEnd(Path.DirectorySeparatorChar), StringComparison.Ordinal))
            {
                throw new UnauthorizedAccessException("Invalid path: " + path);
            }

            // GetAttributes throws when the path does not exist, which ends in the caller's catch.
            FileAttributes attributes = File.GetAttributes(dir);

            if ((attributes & FileAttributes.Directory) == FileAttributes.Directory)
            {
                var directory = new DirectoryInfo(dir);


                foreach (FileInfo file in directory.GetFiles())
                {
                    file.Delete();
                }
                foreach (DirectoryInfo subDirectory in directory.GetDirectories())
                {
                    subDirectory.Delete(true);
                }

                // Directory.Delete without recursion needs an empty folder, so the two loops above
                // must empty it first.
                Directory.Delete(dir);
            }
            else //File
            {
                File.Delete(dir);
            }
        }

        /// <summary>
        /// Create folder
        /// </summary>
        /// <param name="dir"></param>
        void CreateFolder(string dir)
        {
            var dir_Pysical = PhysicalPath(dir);

            if (!Directory.Exists(dir_Pysical))
            {
                // Nested folders are created in one call, so "uploads/a/b" works even when "a" is
                // missing.
                Directory.CreateDirectory(dir_Pysical);
            }
        }
        #endregion



        #region IRouteHandler Members

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }

        #endregion

        public bool IsReusable
        {
            get { return false; }
        }
    }
}
