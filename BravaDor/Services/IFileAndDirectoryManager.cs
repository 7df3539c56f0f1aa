/*
 * Platform file operations: checking for and saving named files, creating the config file and
 * storing the client number in it.
 */
namespace BravaDor.Services;

public interface IFileAndDirectoryManager
{    
    bool CheckFileExist(string name);
    bool SaveFile(byte[] file, string name);
    void CreateFileConfig();
    string GetNumClientFromConfig();
    void saveNumClientToConfig(string numClient);
    string GetLocalAppFolder();
}
