using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SoundButtonTurnsTheMenuSoundOffAndOnAgain()
    {
        Host.Start("MainMenu");
        Do("click MainCamera ButtonEvents Setting");
        Assert.True(Find("Setting").activeSelf);
        Do("click MainCamera ButtonEvents sound");
        Assert.Equal(0, AudioListener.volume);
        Do("click MainCamera ButtonEvents sound");
        Assert.Equal(1, AudioListener.volume);
    }
}
