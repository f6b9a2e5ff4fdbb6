// Stand-in, for the build only, for the type library of the COM writer that imports EML files
// into a Notes database. The writer creates it through COM by CLSID, which Mono cannot do, so
// nothing here implements it.
namespace PrinoVexLNWriterLib
{
    public interface LotusNotesWriter
    {
        string ErrorMsg { get; }
        void Initialize(string p_strServer, string p_strDatabasePath, string p_strPassword);
        void AddToView(string p_strFolder, string p_strEMLPath);
        void DataBaseClose();
    }
}
