/*
 * xUnit tests for Handle_Time's four-line record of "[DateTime]", date, "[Worker]" and name. Each
 * test uses its own temp file, which Dispose deletes. They cover saving, loading, the countdown
 * split and fallbacks for a missing file, a trailing stray line and an absent worker section.
 */
using System;
using System.IO;
using Xunit;

namespace Dispose_Time
{
    public class Handle_Time_Tests : IDisposable
    {
        // xunit makes a new instance for each test, so each test has its own file.
        string Fn = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        Handle_Time HT = new Handle_Time();
        /// <summary>
        /// Matches the "2030-01-02 03:04:05" text that the tests save and load.
        /// </summary>
        DateTime Stop = new DateTime(2030, 1, 2, 3, 4, 5);

        public void Dispose()
        {
            File.Delete(Fn);
        }

        void Load(params string[] Lines)
        {
            File.WriteAllLines(Fn, Lines);
            HT.LoadTime(Fn);
        }

        [Fact]
        public void SaveTime_Writes_Four_Line_Record()
        {
            HT.SaveTime(Fn, "2030-01-02 03:04:05", "Li");
            // Stop.ToString() uses the current culture, so the saved date line is expected in that
            // format rather than as typed.
            Assert.Equal(new string[] { "[DateTime]", Stop.ToString(), "[Worker]", "Li" }, File.ReadAllLines(Fn));
        }

        [Fact]
        public void LoadTime_Reads_Record()
        {
            Load("[DateTime]", "2030-01-02 03:04:05", "[Worker]", "Li");
            Assert.Equal(Stop, HT.Check_StopTime);
            Assert.Equal("Li", HT.Check_Operator);
        }

        [Fact]
        public void CountTime_Gives_Parts_Left()
        {
            // The extra 30 seconds absorbs time passing between the two Now reads, keeping minutes
            // at 4 and seconds between 0 and 30.
            HT.CountTime(DateTime.Now + new TimeSpan(2, 3, 4, 30));
            Assert.Equal(new int[] { 2, 3, 4 }, new int[] { HT.Check_Time_Day, HT.Check_Time_Hour, HT.Check_Time_Minute });
            Assert.InRange(HT.Check_Time_Second, 0, 30);
        }

        [Fact]
        public void LoadTime_Missing_File_Starts_Past()
        {
            // A missing file is expected to be created and to give a 2000-01-01 deadline with no
            // operator.
            HT.LoadTime(Fn);
            Assert.True(File.Exists(Fn));
            Assert.Equal(new DateTime(2000, 1, 1), HT.Check_StopTime);
            Assert.True(string.IsNullOrEmpty(HT.Check_Operator));
        }

        [Fact]
        public void LoadTime_Stray_Line_Sets_Now()
        {
            Load("[DateTime]", "2030-01-02 03:04:05", "[Worker]", "Li", "stray");
            // A fifth line is expected to reset the deadline to the load time, checked within the
            // last minute.
            Assert.InRange(HT.Check_StopTime, DateTime.Now.AddMinutes(-1), DateTime.Now);
        }

        [Fact]
        public void LoadTime_No_Worker_Leaves_Operator_Empty()
        {
            Load("[DateTime]", "2030-01-02 03:04:05", "[Other]");
            Assert.Equal(Stop, HT.Check_StopTime);
            Assert.Equal("", HT.Check_Operator);
        }
    }
}
