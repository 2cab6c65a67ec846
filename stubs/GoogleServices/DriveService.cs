// Stand-in: the Drive v2 part of the stand-in Google server (files with content, resumable
// upload, download, list with q/maxResults/pageToken, a folder's children list from its files'
// parents, update, trash, delete and permissions).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace GoogleServices
{
    public sealed class DriveService
    {
        private const string Folder = "application/vnd.google-apps.folder";
        private const string RootId = "0ARootFolder";

        private readonly object sync = new object();
        private readonly string baseUrl;
        private readonly List<DriveFile> files = new List<DriveFile>();
        private readonly Dictionary<string, UploadSession> sessions = new Dictionary<string, UploadSession>();
        private int counter;

        public DriveService(string baseUrl)
        {
            this.baseUrl = baseUrl;
        }

        /// <summary>
        /// Shares a file, as another user would; returns the new permission's id.
        /// </summary>
        public string AddPermission(string fileId, string role, string type, string value)
        {
            lock (sync)
            {
                Permission permission = new Permission { Id = NextId("perm"), Role = role, Type = type, Value = value, Name = value };
                Find(fileId).Permissions.Add(permission);
                return permission.Id;
            }
        }

        public bool Handle(Exchange x)
        {
            lock (sync)
            {
                if (x.Path.StartsWith("/upload/drive/v2/files"))
                {
                    return Upload(x, Segments(x.Path, "/upload/drive/v2/files"));
                }
                if (!x.Path.StartsWith("/drive/v2/files"))
                {
                    return false;
                }
                string[] parts = Segments(x.Path, "/drive/v2/files");
                if (parts.Length == 0)
                {
                    if (x.Method == "GET") { List(x); return true; }
                    if (x.Method == "POST") { x.Reply(200, Describe(Create(x.Json(), null))); return true; }
                    return false;
                }
                DriveFile file = Find(parts[0]);
                if (file == null)
                {
                    x.Error(404, "File not found: " + parts[0]);
                    return true;
                }
                if (parts.Length == 1)
                {
                    switch (x.Method)
                    {
                        case "GET":
                            if (x.Query("alt") == "media") x.Reply(200, file.Content, file.MimeType);
                            else x.Reply(200, Describe(file));
                            return true;
                        case "PUT":
                        case "PATCH":
                            Apply(file, x.Json());
                            x.Reply(200, Describe(file));
                            return true;
                        case "DELETE":
                            // Only this file is removed; files under a folder keep its id among
                            // their parents. Drive v2 also deletes the descendants the user owns.
                            files.Remove(file);
                            x.Reply(204, null);
                            return true;
                    }
                    return false;
                }
                if (parts.Length == 2 && x.Method == "POST" && (parts[1] == "trash" || parts[1] == "untrash"))
                {
                    file.Trashed = parts[1] == "trash";
                    Touch(file);
                    x.Reply(200, Describe(file));
                    return true;
                }
                if (parts[1] == "permissions")
                {
                    return Permissions(x, file, parts);
                }
                if (parts.Length == 2 && x.Method == "GET" && parts[1] == "children")
                {
                    Page(x, files.Where(f => f.Parents.Contains(file.Id)).Cast<object>().ToList(), item => new JObject
                    {
                        ["kind"] = "drive#childReference",
                        ["id"] = ((DriveFile)item).Id,
                        ["selfLink"] = baseUrl + "/drive/v2/files/" + file.Id + "/children/" + ((DriveFile)item).Id,
                        ["childLink"] = baseUrl + "/drive/v2/files/" + ((DriveFile)item).Id
                    });
                    return true;
                }
                return false;
            }
        }

        private bool Permissions(Exchange x, DriveFile file, string[] parts)
        {
            if (parts.Length == 2 && x.Method == "GET")
            {
                Page(x, file.Permissions.Cast<object>().ToList(), item => DescribePermission(file, (Permission)item));
                return true;
            }
            if (parts.Length != 3)
            {
                return false;
            }
            Permission permission = file.Permissions.FirstOrDefault(p => p.Id == parts[2]);
            if (permission == null)
            {
                x.Error(404, "Permission not found: " + parts[2]);
                return true;
            }
            if (x.Method == "PATCH" || x.Method == "PUT")
            {
                JObject body = x.Json();
                if (body["role"] != null) permission.Role = (string)body["role"];
                if (body["type"] != null) permission.Type = (string)body["type"];
                if (body["value"] != null) permission.Value = (string)body["value"];
                if (body["additionalRoles"] is JArray roles)
                {
                    permission.AdditionalRoles = roles.Select(r => (string)r).Where(r => !string.IsNullOrEmpty(r)).ToList();
                }
                permission.Version++;
                x.Reply(200, DescribePermission(file, permission));
                return true;
            }
            if (x.Method == "DELETE")
            {
                file.Permissions.Remove(permission);
                x.Reply(204, null);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resumable upload: the first request (POST for a new file, PUT with an id for an existing
        /// one) carries the metadata and gets the session address in Location; a PUT to that
        /// address carries the whole content with its Content-Range.
        /// </summary>
        private bool Upload(Exchange x, string[] parts)
        {
            string uploadId = x.Query("upload_id");
            if (uploadId != null)
            {
                UploadSession session;
                if (x.Method != "PUT" || !sessions.TryGetValue(uploadId, out session))
                {
                    x.Error(404, "Upload session not found.");
                    return true;
                }
                // The whole content must come in one PUT; Drive also takes it in chunks, answering
                // 308 until the last one.
                string range = "bytes 0-" + (x.Body.Length - 1) + "/" + x.Body.Length;
                if (x.Header("Content-Range") != range)
                {
                    x.Error(400, "Content-Range does not match the content.");
                    return true;
                }
                sessions.Remove(uploadId);
                DriveFile file = session.FileId == null ? Create(session.Metadata, session.ContentType) : Find(session.FileId);
                if (file == null)
                {
                    x.Error(404, "File not found: " + session.FileId);
                    return true;
                }
                if (session.FileId != null) Apply(file, session.Metadata);
                file.Content = x.Body;
                Touch(file);
                x.Reply(200, Describe(file));
                return true;
            }
            // Drive v2 also serves media and multipart uploads, which get 400 here.
            if (x.Query("uploadType") != "resumable")
            {
                x.Error(400, "Only uploadType=resumable is served.");
                return true;
            }
            if (parts.Length == 0 ? x.Method != "POST" : x.Method != "PUT")
            {
                return false;
            }
            if (parts.Length == 1 && Find(parts[0]) == null)
            {
                x.Error(404, "File not found: " + parts[0]);
                return true;
            }
            string id = NextId("upload");
            sessions[id] = new UploadSession { FileId = parts.Length == 1 ? parts[0] : null, Metadata = x.Json(), ContentType = x.Header("X-Upload-Content-Type") };
            x.Context.Response.RedirectLocation = baseUrl + "/upload/drive/v2/files?uploadType=resumable&upload_id=" + id;
            x.Reply(200, null);
            return true;
        }

        private void List(Exchange x)
        {
            List<Func<DriveFile, bool>> filters = new List<Func<DriveFile, bool>>();
            string q = x.Query("q");
            if (!string.IsNullOrEmpty(q))
            {
                // Only clauses joined by "and" are read; Drive's "or", "not" and parentheses fail
                // the clause match and give 400 here.
                foreach (string clause in Regex.Split(q, @"\s+and\s+", RegexOptions.IgnoreCase))
                {
                    Func<DriveFile, bool> filter = Clause(clause.Trim());
                    if (filter == null)
                    {
                        x.Error(400, "Invalid Value");
                        return;
                    }
                    filters.Add(filter);
                }
            }
            Page(x, files.Where(f => filters.All(filter => filter(f))).Cast<object>().ToList(), item => Describe((DriveFile)item));
        }

        /// <summary>
        /// One q condition: "field = 'v'", "field != 'v'", "title contains 'v'", "trashed = true"
        /// or "'id' in parents".
        /// </summary>
        private Func<DriveFile, bool> Clause(string clause)
        {
            Match parent = Regex.Match(clause, @"^'([^']*)'\s+in\s+parents$");
            if (parent.Success)
            {
                string id = parent.Groups[1].Value == "root" ? RootId : parent.Groups[1].Value;
                return f => f.Parents.Contains(id);
            }
            Match m = Regex.Match(clause, @"^(\w+)\s*(=|!=|contains)\s*(?:'([^']*)'|(true|false))$");
            if (!m.Success)
            {
                return null;
            }
            string field = m.Groups[1].Value, op = m.Groups[2].Value;
            string value = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
            Func<DriveFile, string> read;
            switch (field)
            {
                case "title": read = f => f.Title; break;
                case "mimeType": read = f => f.MimeType; break;
                case "fullText": read = f => f.Title + " " + f.Description; break;
                case "trashed": read = f => f.Trashed ? "true" : "false"; break;
                case "starred": read = f => f.Starred ? "true" : "false"; break;
                case "hidden": read = f => f.Hidden ? "true" : "false"; break;
                default: return null;
            }
            if (op == "contains") return f => read(f).IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
            if (op == "=") return f => read(f) == value;
            return f => read(f) != value;
        }

        /// <summary>
        /// Replies with one page of items: maxResults (default 100) from the offset in pageToken,
        /// and a nextPageToken while more remain.
        /// </summary>
        private void Page(Exchange x, List<object> items, Func<object, JObject> describe)
        {
            int start = 0, max = 100;
            if (x.Query("pageToken") != null && !int.TryParse(x.Query("pageToken"), out start) || start < 0)
            {
                x.Error(400, "Invalid page token.");
                return;
            }
            if (x.Query("maxResults") != null && (!int.TryParse(x.Query("maxResults"), out max) || max < 1))
            {
                x.Error(400, "Invalid maxResults.");
                return;
            }
            JObject reply = new JObject { ["kind"] = "drive#list", ["items"] = new JArray(items.Skip(start).Take(max).Select(describe)) };
            if (start + max < items.Count)
            {
                // The token is the offset as text, where Drive's page tokens are opaque.
                reply["nextPageToken"] = (start + max).ToString(CultureInfo.InvariantCulture);
            }
            x.Reply(200, reply);
        }

        private DriveFile Create(JObject metadata, string contentType)
        {
            DriveFile file = new DriveFile { Id = NextId("file"), Created = DateTime.UtcNow, MimeType = contentType ?? "application/octet-stream" };
            file.Parents.Add(RootId);
            // The owner is always this fixed user, not the caller who created the file as in
            // Drive.
            file.Permissions.Add(new Permission { Id = NextId("perm"), Role = "owner", Type = "user", Value = "owner@example.com", Name = "Owner" });
            Apply(file, metadata);
            files.Add(file);
            return file;
        }

        private void Apply(DriveFile file, JObject metadata)
        {
            if (metadata["title"] != null) file.Title = (string)metadata["title"];
            if (metadata["description"] != null) file.Description = (string)metadata["description"];
            if (!string.IsNullOrEmpty((string)metadata["mimeType"])) file.MimeType = (string)metadata["mimeType"];
            if (metadata["labels"] is JObject labels)
            {
                file.Starred = Flag(labels["starred"], file.Starred);
                file.Hidden = Flag(labels["hidden"], file.Hidden);
                file.Restricted = Flag(labels["restricted"], file.Restricted);
                file.Viewed = Flag(labels["viewed"], file.Viewed);
                file.Trashed = Flag(labels["trashed"], file.Trashed);
            }
            // As in Drive v2, a file given no folders stays where it is (a new one goes to the root).
            if (metadata["parents"] is JArray parents && parents.Count > 0)
            {
                file.Parents = parents.Select(p => (string)p["id"]).Select(id => id == "root" ? RootId : id).ToList();
            }
            Touch(file);
        }

        private static bool Flag(JToken value, bool current)
        {
            return value == null ? current : string.Equals(value.ToString(), "true", StringComparison.OrdinalIgnoreCase);
        }

        private void Touch(DriveFile file)
        {
            file.Modified = DateTime.UtcNow;
            file.Version++;
        }

        private JObject Describe(DriveFile f)
        {
            JObject file = new JObject
            {
                ["kind"] = "drive#file",
                ["id"] = f.Id,
                ["etag"] = f.Id + "/" + f.Version,
                ["selfLink"] = baseUrl + "/drive/v2/files/" + f.Id,
                ["title"] = f.Title,
                ["mimeType"] = f.MimeType,
                ["labels"] = new JObject { ["starred"] = f.Starred, ["hidden"] = f.Hidden, ["trashed"] = f.Trashed, ["restricted"] = f.Restricted, ["viewed"] = f.Viewed },
                ["createdDate"] = f.Created.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture),
                ["modifiedDate"] = f.Modified.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture),
                ["parents"] = new JArray(f.Parents.Select(p => new JObject { ["kind"] = "drive#parentReference", ["id"] = p, ["isRoot"] = p == RootId })),
                ["ownerNames"] = new JArray("Owner")
            };
            if (f.Description != null) file["description"] = f.Description;
            int dot = (f.Title ?? "").LastIndexOf('.');
            if (dot >= 0) file["fileExtension"] = f.Title.Substring(dot + 1);
            if (f.MimeType != Folder)
            {
                file["downloadUrl"] = baseUrl + "/drive/v2/files/" + f.Id + "?alt=media";
                file["fileSize"] = f.Content.Length.ToString(CultureInfo.InvariantCulture);
            }
            return file;
        }

        private JObject DescribePermission(DriveFile file, Permission p)
        {
            JObject permission = new JObject
            {
                ["kind"] = "drive#permission",
                ["etag"] = p.Id + "/" + p.Version,
                ["id"] = p.Id,
                ["selfLink"] = baseUrl + "/drive/v2/files/" + file.Id + "/permissions/" + p.Id,
                ["name"] = p.Name,
                ["role"] = p.Role,
                ["type"] = p.Type,
                ["value"] = p.Value
            };
            if (p.AdditionalRoles.Count > 0) permission["additionalRoles"] = new JArray(p.AdditionalRoles);
            return permission;
        }

        private DriveFile Find(string id)
        {
            return files.FirstOrDefault(f => f.Id == id);
        }

        private string NextId(string prefix)
        {
            return prefix + (++counter).ToString(CultureInfo.InvariantCulture);
        }

        private static string[] Segments(string path, string prefix)
        {
            return path.Substring(prefix.Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
        }

        private sealed class DriveFile
        {
            public string Id, Title, Description, MimeType;
            public DateTime Created, Modified;
            public bool Starred, Hidden, Restricted, Trashed, Viewed;
            public int Version;
            public byte[] Content = new byte[0];
            public List<string> Parents = new List<string>();
            public List<Permission> Permissions = new List<Permission>();
        }

        private sealed class Permission
        {
            public string Id, Role, Type, Value, Name;
            public int Version;
            public List<string> AdditionalRoles = new List<string>();
        }

        private sealed class UploadSession
        {
            public string FileId, ContentType;
            public JObject Metadata;
        }
    }
}
