/*
 * Lists four choices of whether a mask's text keeps prompts, literals, both or neither.
 */
namespace Xceed.Wpf.Controls
{
  public enum MaskFormat
  {
    ExcludePromptAndLiterals,
    IncludeLiterals,
    IncludePrompt,
    IncludePromptAndLiterals,
  }
}
