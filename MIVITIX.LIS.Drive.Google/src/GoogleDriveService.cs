using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Google.Apis.Auth.OAuth2;
using MIVITIX.LIS.Drive.Google.Asserts;
using Newtonsoft.Json.Linq;

namespace MIVITIX.LIS.Drive.Google
{
    /// <summary>
    /// Stores documents on Google Drive through its REST API (v3), signed in with the service-account key kept in
    /// the document settings. A folder path is the id of a Drive folder.
    /// </summary>
    public class GoogleDriveService : IDriveService
    {
        private const string DriveScope = "https://www.googleapis.com/auth/drive";
        private const string FilesUri = "https://www.googleapis.com/drive/v3/files";
        private const string UploadUri = "https://www.googleapis.com/upload/drive/v3/files?uploadType=multipart&fields=id,name";

        private static readonly HttpClient Client = new HttpClient();

        private readonly ITokenAccess credential;

        private GoogleDriveService(ITokenAccess credential)
        {
            this.credential = credential;
        }

        /// <summary>
        /// Reads the service-account key (JSON); a stream that holds no key throws.
        /// </summary>
        public static GoogleDriveService FromStream(Stream key)
        {
            Assert.IsNotNull(key);
            return new GoogleDriveService(GoogleCredential.FromStream(key).CreateScoped(DriveScope));
        }

        public IFile UploadFile(string folderPath, FileContent content)
        {
            Assert.IsNotNull(content);

            var metadata = new JObject { ["name"] = content.Name };
            if (!string.IsNullOrEmpty(folderPath))
            {
                metadata["parents"] = new JArray(folderPath);
            }

            var body = new MultipartContent("related")
            {
                new StringContent(metadata.ToString(), Encoding.UTF8, "application/json"),
                new StreamContent(content.Content)
            };
            JObject file = JObject.Parse(Send(HttpMethod.Post, UploadUri, body).ReadAsStringAsync().GetAwaiter().GetResult());
            return new GoogleDriveFile((string)file["id"], (string)file["name"]);
        }

        public string GetFilename(string fileId)
        {
            Assert.IsNotNull(fileId);
            string json = Send(HttpMethod.Get, FilesUri + "/" + Uri.EscapeDataString(fileId) + "?fields=name", null)
                .ReadAsStringAsync().GetAwaiter().GetResult();
            return (string)JObject.Parse(json)["name"];
        }

        public byte[] DownloadBytes(string fileId)
        {
            Assert.IsNotNull(fileId);
            return Send(HttpMethod.Get, FilesUri + "/" + Uri.EscapeDataString(fileId) + "?alt=media", null)
                .ReadAsByteArrayAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Reads the first file of the folder whose name contains the document name; null when none does.
        /// </summary>
        public byte[] GetDocumetBytes(string path, string documentName)
        {
            string query = "'" + Escape(path) + "' in parents and name contains '" + Escape(documentName) + "' and trashed = false";
            string json = Send(HttpMethod.Get, FilesUri + "?fields=files(id)&q=" + Uri.EscapeDataString(query), null)
                .ReadAsStringAsync().GetAwaiter().GetResult();
            var first = JObject.Parse(json)["files"]?.FirstOrDefault();
            return first == null ? null : DownloadBytes((string)first["id"]);
        }

        /// <summary>
        /// The address at which Drive shows the file.
        /// </summary>
        public string GetFilePath(IFile file)
        {
            Assert.IsNotNull(file);
            return "https://drive.google.com/file/d/" + file.Id + "/view";
        }

        private HttpContent Send(HttpMethod method, string uri, HttpContent content)
        {
            string token = credential.GetAccessTokenForRequestAsync(uri, default).GetAwaiter().GetResult();
            var request = new HttpRequestMessage(method, uri) { Content = content };
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);

            HttpResponseMessage response = Client.SendAsync(request).GetAwaiter().GetResult();
            response.EnsureSuccessStatusCode();
            return response.Content;
        }

        private static string Escape(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
