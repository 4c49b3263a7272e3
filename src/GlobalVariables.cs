/*
 * Holds shared static state: the Pass app setting and the WorkType flag.
 */
namespace WebPageReader
{
    public static class GlobalVariables
    {
        public static readonly string Pass = System.Configuration.ConfigurationManager.AppSettings["Pass"];
        public static int WorkType;
    }
}
