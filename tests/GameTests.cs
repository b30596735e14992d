/*
 * Drives Program.Main with scripted console input and checks the status lines it prints, or the
 * scene it leaves loaded. Play swaps the console's input and output, so a run ends when the lines
 * run out or the game quits.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests
{
    public GameTests()
    {
        // A new instance is built for each test, so each test starts without a save, while two
        // Plays in one test share the same folder.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    private static string Play(params string[] lines)
    {
        StringWriter output = new StringWriter();
        Console.SetIn(new StringReader(string.Join("\n", lines)));
        Console.SetOut(output);
        Program.Main();
        return output.ToString();
    }

    [Theory]
    [InlineData("wait 11", @"^currency 14.0 \| G1 .* upgrade menu open .* unlocked 0 \| G0: 0 beings.* \| G1: 1 beings, strength 1")]
    [InlineData("shop\nshop", @"shop y 0 .*\n.*shop y 10 ")]
    [InlineData("wait 11\nbuy 0\nbuy 0", @"beings 2 .* costs 20 100 .*$")]
    [InlineData("info\ninfo", @"info y 0 .* \| G0: 1 beings, strength 1, speed 1, luck 1\n.*info y 10 ")]
    [InlineData("wait 11\nspeed", "upgrade menu closed .* G1: 1 beings, strength 1, speed 2, luck 1$")]
    [InlineData("page 1\nupgrades", @"upgrades 6 0 \| page 1 .*$")]
    public void TheScreenShowsWhatTheLinesDid(string lines, string screen)
    {
        Assert.Matches(screen, Play(lines));
    }

    [Fact]
    public void AMenuToggledTwiceAtOnceSlidesBack()
    {
        // With no input, Main returns after its first frame and leaves the scene loaded in Engine
        // for the test to drive.
        Play();
        SpawnShopUI shop = Object.FindObjectOfType<SpawnShopUI>();
        GenInfoUI info = Object.FindObjectOfType<GenInfoUI>();
        UpgradesUI upgrades = Object.FindObjectOfType<UpgradesUI>();
        shop.ToggleUI();
        shop.ToggleUI();
        info.ToggleGenInfo();
        info.ToggleGenInfo();
        upgrades.ToggleUpgrades();
        upgrades.ToggleUpgrades();
        for (int frame = 0; frame < 50; frame++)
        {
            Engine.Frame();
        }
        Assert.Equal((10f, 10f, -10f), (shop.transform.position.y, info.transform.position.y, upgrades.transform.position.y));
    }

    [Fact]
    public void EscapeSavesAndQuitsAndTheSaveIsLoadedAtStart()
    {
        // The esc line quits during its frames, so "wait 1" is never read. That leaves two status
        // lines plus the empty piece after the last newline.
        Assert.Equal(3, Play("wait 11", "esc", "wait 1").Split('\n').Length);
        // Engine.Load clears the quit flag, and the save left in the same folder is loaded at
        // start.
        Assert.Matches(@"^currency 15.1 \| G1 .* unlocked 0 \|.* \| G1: ", Play("wait 0"));
    }

    [Fact]
    public void ASaveHoldingARefusedTypeStartsAFreshGame()
    {
        using (FileStream file = File.Create(Application.persistentDataPath + "/GameData.dk"))
        {
            new BinaryFormatter().Serialize(file, new Version(1, 0));
        }
        StringWriter log = new StringWriter();
        Console.SetError(log);
        // One starting frame plus 50 frames for wait 0 earn 51 × 0.02 = 1.02, which prints as 1.0.
        Assert.StartsWith("currency 1.0 | G0 | beings 1 |", Play("wait 0"));
        Assert.Contains("Type not allowed in save file: System.Version", log.ToString());
    }
}
