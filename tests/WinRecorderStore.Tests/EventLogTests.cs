/*
 * Checks that DBEventLog.Add writes its event to disk. The data set is cleared in memory after
 * Add, so the row found after the second Load can only come from the saved file.
 */
using WinRecorderStore.Database;
using Xunit;

namespace WinRecorderStore.Tests
{
    public class EventLogTests : TestFolder
    {
        [Fact]
        public void AddedEventsSurviveSaveAndLoad()
        {
            DBEventLog.Load();
            DBEventLog.Add(EEventlog.Warning, "NET05: Room", "The device does not answer");
            DBEventLog.DSEventLog.Clear();

            DBEventLog.Load();

            var Row = Assert.Single(DBEventLog.DSEventLog.Tables[0].Select());
            // Columns 1, 3 and 4 of the row hold the event type, its source and its text.
            Assert.Equal((byte)EEventlog.Warning, (byte)Row[1]);
            Assert.Equal("NET05: Room", Row[3]);
            Assert.Equal("The device does not answer", Row[4]);
        }
    }
}
