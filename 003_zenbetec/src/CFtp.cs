/*
 * Downloads and uploads single files through WebClient with the credentials given at construction,
 * which default to user anonymous with an empty password. WebClient picks the protocol from the
 * address scheme.
 */
using System.Net;

namespace zenbetec {
    public class CFtp {
        protected NetworkCredential netCredential;

        public CFtp(string sUser, string sPwd) {
            netCredential = new NetworkCredential(sUser, sPwd);
        }

        public CFtp() : this("anonymous", "") { }

        public bool DownloadFile(string addr, string saveFile) {
            // Any exception is caught and reported only as false; the client is disposed when the
            // try block ends.
            try {
                using WebClient wc = new WebClient();
                wc.Credentials = netCredential;
                wc.DownloadFile(addr, saveFile);
                return true;
            }
            catch {
                return false;
            }
        }

        public bool UploadFile(string addr, string filename) {
            try {
                using WebClient wc = new WebClient();
                wc.Credentials = netCredential;
                // The response bytes that WebClient.UploadFile returns are discarded.
                wc.UploadFile(addr, filename);
                return true;
            }
            catch {
                return false;
            }
        }
    }
}
