namespace WebPageReader
{
    public static class GlobalVariables
    {
        public const string Pass = "GKx2P/7cZ#wf4e:?";
        public static int WorkType;
    }
}
