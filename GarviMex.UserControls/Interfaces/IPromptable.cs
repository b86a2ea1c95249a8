namespace GarviMex.UserControls
{
    /// <summary>
    /// A control that can show a part of itself (named by Token) highlighted with T.
    /// </summary>
    public interface IPromptable<T>
    {
        IHighlightPrompt<T> HighlightPrompt { get; set; }

        T PromptProperty { get; set; }

        string Token { get; set; }

        void Prompt(T newValue, string token = "");
    }

    /// <summary>
    /// Applies a highlight to a promptable control.
    /// </summary>
    public interface IHighlightPrompt<T>
    {
        void Highlight(IPromptable<T> target, T property);
    }

    /// <summary>
    /// Shows the highlight by giving the control the prompt's font and colour.
    /// </summary>
    public class DefaultHighlightPrompt : IHighlightPrompt<DefaultPromptProperty>
    {
        public void Highlight(IPromptable<DefaultPromptProperty> target, DefaultPromptProperty property)
        {
            if (target == null) return;
            target.PromptProperty = property;
        }
    }
}
