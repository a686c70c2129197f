/*
 * Checks TickMessageUtil.getTick on single lines: a 'data: ' line holding a JSON tick fills all
 * five fields, while another kind of line or a cut-off JSON body gives null. The class swaps
 * Console.Out, so it joins the Console collection.
 */
using System;
using System.IO;
using Xunit;
using ZuluFeedsSampleApp.Util;

namespace ZuluFeedsSampleApp.Tests
{
    [Collection("Console")]
    public class TickMessageUtilTests
    {
        [Fact]
        public void getTick_DataLine_FillsAllFields()
        {
            var tick = TickMessageUtil.getTick(
                "data: {\"Currency\":\"EURUSD\",\"Buy\":1.0852,\"Sell\":1.0854," +
                "\"DateUTCTimeStamp\":1765630800000,\"DateAsString\":\"2025-12-13 13:00:00\"}");

            Assert.NotNull(tick);
            Assert.Equal("EURUSD", tick.Currency);
            Assert.Equal(1.0852, tick.Buy);
            Assert.Equal(1.0854, tick.Sell);
            Assert.Equal(1765630800000L, tick.DateUTCTimeStamp);
            Assert.Equal("2025-12-13 13:00:00", tick.DateAsString);
        }

        [Fact]
        public void getTick_NotDataOrMalformed_GivesNull()
        {
            var output = new StringWriter();
            var original = Console.Out;
            Console.SetOut(output);
            try
            {
                Assert.Null(TickMessageUtil.getTick("event: tick"));
                // A line that is not a data line is skipped without writing anything to the
                // console.
                Assert.Equal("", output.ToString());

                Assert.Null(TickMessageUtil.getTick("data: {\"Currency\":"));
                // getTick catches the malformed JSON and reports it on the console instead of
                // throwing.
                Assert.Contains("Exception processing Tick", output.ToString());
            }
            finally
            {
                Console.SetOut(original);
            }
        }
    }
}
