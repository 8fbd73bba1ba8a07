namespace draretra.system.script
{
    /// <summary>
    /// Interprets the scripts of the project's own script language.
    /// </summary>
    public class ScriptInterpreter
    {
    }
}
