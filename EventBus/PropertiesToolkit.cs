namespace EventBus
{
    /// <summary>
    /// Decides whether a published event reaches a subscriber by their custom properties.
    /// </summary>
    internal static class PropertiesToolkit
    {
        /// <summary>
        /// A subscriber receives an event when both name the same properties and each of the
        /// subscriber's values contains the published one; two empty sets match.
        /// </summary>
        internal static bool FilterRule(Properties subscriber, Properties published) => subscriber.Contains(published);
    }
}
