namespace GarviMex.Core
{
    /// <summary>
    /// Marks the view method that shows the presenter property <see cref="PropertyName"/>; the view's
    /// UpdateView calls it when that property changes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class UpdatePropertyAttribute : Attribute
    {
        public UpdatePropertyAttribute(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }
    }
}
