/*
 * Lets code record and look up where shared items are saved, keyed by item name; the main form
 * exposes an implementation through IMainForm.IFileShareMgr.
 */
using System.Collections.Generic;

namespace WelreNor.DataMgr
{
    public interface IFileShareMgr
    {
        void SetSavePath(string itemName, string itemSavePath);
        Dictionary<string, string> FileSavePath { get; }
    }
}
