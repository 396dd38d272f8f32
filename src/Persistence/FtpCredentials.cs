/*
 * Bundles FTP server URL, user name, password and remote directory in readonly fields that are set
 * only by the constructor and can't change afterwards.
 */
namespace Raltetor.Src.Persistence {
    public class FtpCredentials {
        public readonly string ServerUrl;
        public readonly string UserName;
        public readonly string Password;
        public readonly string RemoteDirectory;


        public FtpCredentials(string serverUrl, string userName, string password, string remoteDirectory) {
            ServerUrl = serverUrl;
            UserName = userName;
            Password = password;
            RemoteDirectory = remoteDirectory;
        }
    }
}
