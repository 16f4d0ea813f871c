/*
 * The sign selects include or exclude, zero means ignore, and magnitude 2 marks the regex form.
 */
namespace GARVEDEX.Parser
{
    public enum IncludeExcludeIgnore
    {
       Include=1,Exclude=-1,Ignore=0,IncludeRegex=2,ExcludeRegex=-2 
     }
}
