using System;
using System.IO;
using UnityEngine;
using Xunit;

//Each test plays the example with typed lines and reads what the screen shows
public class GameTests
{
    public GameTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    private static string[] Play(params string[] lines)
    {
        StringWriter output = new StringWriter();
        Console.SetIn(new StringReader(string.Join("\n", lines)));
        Console.SetOut(output);
        Program.Main();
        return output.ToString().Split('\n');
    }

    [Theory]
    [InlineData("wait 11", @"^currency 14.0 \| G1 .* upgrade menu open .* unlocked 0 \| G0: 0 beings.* \| G1: 1 beings, strength 1")]
    [InlineData("shop", "shop y 0 ")]
    [InlineData("shop\nshop", "shop y 10 ")]
    [InlineData("wait 11\nbuy 0\nbuy 0", @"beings 2 .* costs 20 100 ")]
    [InlineData("info", @"info y 0 .* \| G0: 1 beings, strength 1, speed 1, luck 1$")]
    [InlineData("info\ninfo", "info y 10 ")]
    [InlineData("wait 11\nspeed", "upgrade menu closed .* G1: 1 beings, strength 1, speed 2, luck 1$")]
    [InlineData("page 1\nupgrades", @"upgrades 6 0 \| page 1 ")]
    public void TheScreenShowsWhatTheLinesDid(string lines, string screen)
    {
        Assert.Matches(screen, Play(lines)[^2]);
    }

    [Fact]
    public void EscapeSavesAndQuits()
    {
        Assert.Equal(2, Play("esc", "wait 1").Length);
        Assert.True(File.Exists(Application.persistentDataPath + "/GameData.dk"));
    }
}
