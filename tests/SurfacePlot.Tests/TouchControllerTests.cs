using GarviMex.Touch;
using Xunit;

public class TouchControllerTests
{
    // This machine has no HID touch screen.
    [Fact]
    public void Without_a_touch_screen_touch_is_off_and_cannot_be_switched()
    {
        Assert.False(TouchController.IsTouchable());
        Assert.False(TouchController.EnableTouch(true));
        Assert.False(TouchController.EnableTouch(false));
    }
}
