/*
 * Runs the example host in process against the plug-in assembly, feeding lines through a
 * redirected standard input and checking what it prints.
 */
namespace Freeze.Tests
{
    using Freeze.Example;
    using System;
    using System.IO;
    using Xunit;

    public class FreezeTests
    {
        // Runs the example host on the plug-in with the lines given, and returns what it prints.
        private static string Host(params string[] lines)
        {
            // A fixed "\n" newline keeps the expected strings the same on every platform.
            var output = new StringWriter { NewLine = "\n" };
            // Console input and output are process-wide, so this redirects them for everything
            // that runs next.
            Console.SetIn(new StringReader(string.Join("\n", lines)));
            Console.SetOut(output);
            Program.Main(new[] { typeof(FreezeInfo).Assembly.Location });
            return output.ToString();
        }

        [Fact]
        public void HostFindsInfoAndBothComponents()
        {
            // With no input lines, only the assembly and component listing is printed.
            var output = Host();
            Assert.StartsWith("Freeze 14313527-7d6b-4291-b5c4-3065e13b7188", output);
            Assert.Contains("CyvaLor > Control > Freeze: primary, icon {Width=24, Height=24}", output);
            Assert.Contains("CyvaLor > Control > Freeze UnFreeze: primary, icon {Width=24, Height=24}", output);
        }

        [Fact]
        public void FreezeHoldsTheLastTreeReceivedWhileOff()
        {
            // The expected trace: while off, "a, b" passes through. Switching on keeps "a, b",
            // warns and still expires downstream. Staying on keeps "a, b" without expiring
            // downstream. Switching off passes "e".
            Assert.EndsWith(
                "Freeze: [{0} a, b], downstream expired: True\n" +
                "Freeze: [{0} a, b], downstream expired: True\n  Warning: Any are Freezed\n" +
                "Freeze: [{0} a, b], downstream expired: False\n  Warning: Any are Freezed\n" +
                "Freeze: [{0} e], downstream expired: True\n",
                Host("Freeze; ; a, b", "Freeze; true; c", "Freeze; true; d", "Freeze; false; e"));
        }

        [Fact]
        public void FreezeUnFreezePassesOnlyWhileFreezeIsOffAndUnFreezeOn()
        {
            // The expected trace: with Freeze off and UnFreeze on, "a" passes. Turning UnFreeze
            // off, then Freeze on, keeps "a" and warns, and only the first of these expires
            // downstream. With both inputs empty, "d" passes.
            Assert.EndsWith(
                "Freeze UnFreeze: [{0} a], downstream expired: True\n" +
                "Freeze UnFreeze: [{0} a], downstream expired: True\n  Warning: Any are Freezed\n" +
                "Freeze UnFreeze: [{0} a], downstream expired: False\n  Warning: Any are Freezed\n" +
                "Freeze UnFreeze: [{0} d], downstream expired: True\n",
                Host("Freeze UnFreeze; false; true; a", "Freeze UnFreeze; false; false; b", "Freeze UnFreeze; true; true; c", "Freeze UnFreeze; ; ; d"));
        }

        [Fact]
        public void WithNoAnyDataNothingIsOutputEvenWhileFrozen()
        {
            // A line such as "Freeze; true;" gives the data input no items, so the output is empty
            // even though the component is on.
            var output = Host("Freeze; ; a", "Freeze; true;", "Freeze UnFreeze; ; ; a", "Freeze UnFreeze; true; ;");
            Assert.Contains("Freeze: [], downstream expired: True\nFreeze UnFreeze: [{0} a]", output);
            Assert.EndsWith("Freeze UnFreeze: [], downstream expired: True\n", output);
        }
    }
}
