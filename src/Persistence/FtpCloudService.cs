/*
 * Turns a local picture into the IImageProcessor's bytes, uploads them by FTP under a random file
 * name and hands back the public address. Deletion works from that address's last path part alone.
 * Both operations get their request from CreateRequest, which joins the server URL, the remote
 * directory and the file name, and attaches the credentials.
 */
using System.Net;
using Microsoft.Extensions.Configuration;

namespace Raltetor.Src.Persistence
{
    /// <summary>
    /// Keeps the pictures by FTP in the credentials' RemoteDirectory; their public addresses start
    /// with the "Ftp:PublicUrl" setting.
    /// </summary>
    public class FtpCloudService : IImageCloudService
    {
        private readonly FtpCredentials credentials;
        private readonly IImageProcessor processor;
        private readonly string publicUrl;

        public FtpCloudService(FtpCredentials credentials, IImageProcessor processor, IConfiguration configuration)
        {
            this.credentials = credentials;
            this.processor = processor;
            publicUrl = configuration["Ftp:PublicUrl"]!;
        }

        public async Task<string> Upload(string localPath)
        {
            byte[] picture = await processor.Process(localPath);
            // A GUID in "N" format (32 hex digits, no hyphens) keeps names apart without asking
            // the server.
            string fileName = Guid.NewGuid().ToString("N") + ".jpg";

            FtpWebRequest request = CreateRequest(fileName, WebRequestMethods.Ftp.UploadFile);
            using (Stream upload = await request.GetRequestStreamAsync())
            {
                await upload.WriteAsync(picture);
            }
            // Reading the response finishes the FTP command and surfaces a server refusal as a
            // WebException; the response itself is not used.
            using (await request.GetResponseAsync()) { }

            return publicUrl + fileName;
        }

        public async Task Delete(string address)
        {
            // Split('/').Last() reduces a full public address to its file name and leaves a bare
            // file name as it is.
            FtpWebRequest request = CreateRequest(address.Split('/').Last(), WebRequestMethods.Ftp.DeleteFile);
            using (await request.GetResponseAsync()) { }
        }

        private FtpWebRequest CreateRequest(string fileName, string method)
        {
#pragma warning disable SYSLIB0014 // FtpWebRequest is the framework's own FTP client
            // No separator is added here, so ServerUrl and RemoteDirectory must carry their own
            // slashes.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(credentials.ServerUrl + credentials.RemoteDirectory + fileName);
#pragma warning restore SYSLIB0014
            request.Method = method;
            request.Credentials = new NetworkCredential(credentials.UserName, credentials.Password);
            return request;
        }
    }
}
