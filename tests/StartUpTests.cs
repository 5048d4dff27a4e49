using Xunit;

public class StartUpTests
{
    [Fact]
    public void ConsentReachesMainMenu()
    {
        Example.Start();
        Assert.Contains("[PrivacyBtn]", Example.Screen());
        Example.Do("click PrivacyBtn");
        Assert.StartsWith("== Main ==", Example.Screen());
    }
}
