/*
 * Defines string constants, each starting with a colon, that serve as client request keywords; the
 * class holds no state.
 */
using TORTEZA.Logger;


namespace TORTEZA.SysMessagingItems
{
    public class ClientRequest
    {
        /// <summary>
        /// As const fields, these values are built into calling code, so changing one requires
        /// rebuilding its callers.
        /// </summary>
        public const string  INDEX = ":INDEX", RESET = ":ResetVariables", LOAD_DLL = ":LoadDll", SEARCH = ":Search", CREATE = ":CreateInstance",
                        IS_INSTANTIATED = ":IsSearchObjectInstantiated", GETLIST_OF_FIELDS = ":GetListOfFieldsForIndexing", 
                        GETLIST_FROM_XML = ":GetDllNameAndCategoryFromXmlFile", PARAMS = ":PARAMS";
    }
}
