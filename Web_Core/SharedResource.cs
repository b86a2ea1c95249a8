namespace Web_Core
{
    /// <summary>
    /// Class: 共享本地化资源标记类 (Resources/SharedResource.{culture}.resx)
    /// </summary>
    public class SharedResource
    {
    }
}
