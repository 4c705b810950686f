/*
 * Captures the console output of the program's "userkey" run and checks that it prints one hundred
 * lines, beginning with four fixed hexadecimal values.
 */
using System;
using System.IO;
using Xunit;

public class UserKeyTests
{
    [Fact]
    public void UserKeyStartPrintsTheHashesOfTheFirstHundredIds()
    {
        TextWriter saved = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The finally block puts the saved writer back even if Main throws.
        try { Player.Program.Main(new[] { "userkey" }); }
        finally { Console.SetOut(saved); }
        string[] lines = output.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(100, lines.Length);
        Assert.Equal(new[] { "0x00000000", "0xED37D444", "0xD401A375", "0x1BAE45D4" }, lines[..4]);
    }
}
