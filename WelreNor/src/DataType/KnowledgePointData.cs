/*
 * Holds a grade, subject, chapter and knowledge point as four strings, formats them joined by
 * underscores, and writes them to or reads them from a network Data package.
 */
using WelreNor.Misc;
using WelreNor.Net;
using System;
using System.Windows.Forms;


namespace WelreNor.DataType
{
    [Serializable]
    public class KnowledgePointData : INetworkPackageSupport
    {
        public string Grade;
        public string Subject;
        public string Chapter;
        public string KnowledgePoint;

        public override string ToString()
        {
            return string.Format("{0}_{1}_{2}_{3}", Grade, Subject, Chapter, KnowledgePoint);
        }

        /// <summary>
        /// The write order must match ReadFromNetworkPackage exactly, because the reader takes the
        /// four strings back in sequence with nothing to tell them apart.
        /// </summary>
        public void WriteToNetworkPackage(Data package)
        {
            package.WriteString(Grade);
            package.WriteString(Subject);
            package.WriteString(Chapter);
            package.WriteString(KnowledgePoint);            
        }

        public void ReadFromNetworkPackage(Data package)
        {
            Grade = package.ReadString();
            Subject = package.ReadString();
            Chapter = package.ReadString();
            KnowledgePoint = package.ReadString();
        }
    }


}
