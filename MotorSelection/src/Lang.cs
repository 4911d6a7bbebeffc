namespace MotorSelection
{
    /// <summary>
    /// Translation of the Chinese text keys through the host's language hook; without a hook the
    /// key itself is shown.
    /// </summary>
    internal class Lang
    {
        public static string Tr(string text)
        {
            return Comm.GetLang == null ? text : Comm.GetLang(text);
        }
    }
}
