/*
 * Keeps downloaded files and a one-line configuration file in the documents folder, and is
 * registered as a Xamarin.Forms dependency. A download is written only when no file of that name
 * exists yet. CreateFileConfig has to run before saveNumClientToConfig can store anything. The
 * first line of the config file holds the client number that GetNumClientFromConfig reads back.
 */
using System;
using System.IO;
using System.Linq;
using BravaDor.Services;

[assembly: Xamarin.Forms.Dependency(typeof(BravaDor.Droid.Services.FileAndDirectoryManager))]

namespace BravaDor.Droid.Services
{
    class FileAndDirectoryManager : IFileAndDirectoryManager
    {
        /// <summary>
        /// Both folders resolve to the same documents path, so downloads and the config file share
        /// one directory.
        /// </summary>
        private string pathRepDownload = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
        private string pathRepApp = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
        string ConfigFileName = Data.DataApp.ConfigFileName;

        public  bool CheckFileExist(string name)
        {
            return File.Exists(Path.Combine(pathRepDownload, name));
        }
        public bool SaveFile(byte[] file, string name)
        {
            bool res = false;
            // An existing file is never overwritten, and a false result tells the caller that
            // nothing was written.
            if (!CheckFileExist(name))
            {
                File.WriteAllBytes(Path.Combine(pathRepDownload, name), file);
                res = true;
            }
            return res;
        }

        public void CreateFileConfig()
        {
            string filePath = Path.Combine(pathRepApp, ConfigFileName);

            if (!File.Exists(filePath))
            {
                // Create returns an open stream; disposing it at once leaves an empty file and
                // holds no handle.
                File.Create(filePath).Dispose();
            }
        }

        public string GetNumClientFromConfig()
        {
            string filePath = Path.Combine(pathRepApp, ConfigFileName);
            string numeroclient = "";
          
            if (File.Exists(filePath))
            {
                string premiereLigne = File.ReadLines(filePath).FirstOrDefault();

                // A missing file, an empty file or a first line of only whitespace all give an
                // empty string.
                if (premiereLigne != null && premiereLigne.Trim() != "") {
                    numeroclient = premiereLigne.Trim();
                }
            }

            return numeroclient;
        }


        public  void saveNumClientToConfig(string numClient)
        {
            string filePath = Path.Combine(pathRepApp, ConfigFileName);

            if (File.Exists(filePath))
            {
                // CreateText truncates the file, so afterwards it holds only this number on its
                // first line.
                using (StreamWriter outputFile = File.CreateText(filePath))
                {
                    outputFile.WriteLine(numClient);
                }
            }
        }

        public string GetLocalAppFolder()
        {
            return pathRepApp;
        }
    }
}
