using TORTEZA.Writer;

namespace TORTEZA.NSFWriter
{
    /// <summary>
    /// Builds Notes writers for the host: loads Notes' Domino assembly and session, then the writer.
    /// </summary>
    public class NSFWriterFactoryClass
    {
        /// <exception cref="NSFWriterException">VersionNull, SessionNull or PathNull</exception>
        public NSFWriter CreateInstance(CreateWriterParams p_objCreateParams)
        {
            LN8_5Writer.loadDominoAssembly();
            return new LN8_5Writer(p_objCreateParams);
        }
    }
}
