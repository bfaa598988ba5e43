using System;
using System.IO;
using Xunit;
using Zalmetro.ConnectionServer;

namespace VixeeAssisted.Tests
{
    public class AssistanceTests
    {
        /// <summary>The trader's assistant reading the shipped sample tables (Trac/Past, where the settings point).</summary>
        private static PersonalAssistant Assistant()
        {
            return new PersonalAssistant(new RuntimeAgent(new EiAgent { Name = "trader" }))
            {
                TracPastFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Trac/Past/")
            };
        }

        [Fact]
        public void InfoRtAnswersPricesAndColumnsOfTheTimeRangeFromTheTables()
        {
            var assistant = Assistant();

            // agreements at times 1..3: prices 10, 20, 16 for quantities 1, 3, 2 → (10 + 60 + 32) / 6 = 17, less 10 %
            Assert.Equal(new[] { 15.3.ToString() }, assistant.InfoRt("trans.med", "t1", "t3"));
            Assert.Equal(new[] { "10" }, assistant.InfoRt("trans.low", "t1", "t3"));
            Assert.Equal(new[] { "30" }, assistant.InfoRt("trans.high", "t2", "t6"));
            // offers.price at times 1..4; the row at time 7 is past the range
            Assert.Equal(new[] { "12", "14", "11" }, assistant.InfoRt("offers.price", "t1", "t4"));
        }

        [Fact]
        public void InfoRtRefusesAColumnTheTableLacks()
        {
            var e = Assert.Throws<Exception>(() => Assistant().InfoRt("offers.colour", "t1", "t4"));
            Assert.Contains("Column colour not found", e.Message);
        }
    }
}
