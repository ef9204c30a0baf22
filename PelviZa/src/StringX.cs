namespace PelviZa 
{
    /// <summary>
    /// StringX implements some C style methods and other common sense methods for C#.
    /// as of March 2008 in these routines are included: 
    /// 
    /// CheckAndAppendTrailingSlash
    /// </summary>
    public class StringX
    {
        public static string CheckAndAppendTrailingSlash(string i_FilePath)
        {
            string trailingSlash = i_FilePath.Length == 0 ? "" : i_FilePath.Substring(i_FilePath.Length - 1);
            if ((trailingSlash != @"/") && (trailingSlash != @"\"))
            {
                return i_FilePath + @"\";
            } else return i_FilePath;
        }

    }
}
