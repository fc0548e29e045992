/*
 * Session key names and position values shared by the pages and the library; each string key
 * equals its constant's name.
 */
namespace TallaVel.Common.Base
{
    public class ConstantApp
    {
        public const string SESSION_OBJECT_FOR_LIST = "SESSION_OBJECT_FOR_LIST";
        public const string SESSION_OBJECT_FOR_LIST_LOOKUP = "SESSION_OBJECT_FOR_LIST_LOOKUP";
        public const string SESSION_OBJECT_FOR_LIST_DETIL_LOOKUP = "SESSION_OBJECT_FOR_LIST_DETIL_LOOKUP";
        public const string SESSION_OBJECT_FOR_LIST_DETIL_DETIL_LOOKUP = "SESSION_OBJECT_FOR_LIST_DETIL_DETIL_LOOKUP";
        public const string SESSION_OBJECT_PREV = "SESSION_OBJECT_PREV";
        public const string SESSION_CURRENT_OBJECT = "SESSION_CURRENT_OBJECT";
        public const string SESSION_ERROR_CLASS = "SESSION_ERROR_CLASS";
        public const string SESSION_DB = "SESSION_DB";
        public const string SESSION_POSITION = "SESSION_POSITION";
        public const string DATA_ROWS = "DATA_ROWS";
        /// <summary>
        /// Query-string name for the page mode, used in URLs such as "?mode=1" for the lookup page
        /// and "?mode=2" for the change form.
        /// </summary>
        public const string FIELD_MODE = "mode";

        /// <summary>
        /// The list pages write these numbers into Session[SESSION_POSITION], e.g. AnggaranPage
        /// writes POSITION_LIST (1).
        /// </summary>
        public const int POSITION_LIST = 1;
        public const int POSITION_DETIL = 2;
        public const int POSITION_DETIL_DETIL = 3;
    }
}
