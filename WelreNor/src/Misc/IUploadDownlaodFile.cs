/*
 * Block-wise transfer: query a server file's length, read blocks from given offsets, and save
 * uploaded blocks.
 */
namespace WelreNor.Misc
{
    public interface IUploadDownlaodFile
    {
        long Download_GetServerFileLength(string serverFileFullPath);
        byte[] Download_ReadServerFileBlock(string serverFileFullPath, long startPosition, int blockLength, bool over);
        void Upload_SaveFileBlock(string serverSaveFullPath, byte[] block, bool over);
    }
}
