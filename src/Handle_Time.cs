/*
 * Keeps an expiry date and an operator name in a small text file and measures the time left until
 * that date. LoadTime fills Check_StopTime and Check_Operator from the file, first writing a
 * default file if none exists. SaveTime sets both fields and rewrites the file, and CountTime
 * splits the span from now to a given date into day, hour, minute and second fields. The fields
 * are shared public state, so callers read them after the call that fills them.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;

namespace Dispose_Time
{
    public class Handle_Time
    {
        public string Check_Operator;
        public DateTime Check_StopTime;
        public TimeSpan Check_TimeSpan;
        public int Check_Time_Day; /*天数*/
        public int Check_Time_Hour; /*小时*/
        public int Check_Time_Minute; /*分钟*/
        public int Check_Time_Second; /*秒*/

        public Handle_Time()
        {
        }

        public void LoadTime(string Fn)   // 从txt文档中获取记录的时间
        {
            if (!File.Exists(Fn))
            {
                // A missing file gets a default date and a [Worker] tag with no name line after
                // it, so the read below leaves Check_Operator null.
                FileStream FM = new FileStream(Fn, FileMode.Append);
                StreamWriter SW = new StreamWriter(FM);
                SW.WriteLine("[DateTime]");
                SW.WriteLine("2000.01.01 00:00:00");
                SW.WriteLine("[Worker]");
                SW.Close();
                SW.Dispose();
                FM.Close();
                FM.Dispose();
            }
            StreamReader SR = new StreamReader(Fn);
            string read_Time;
            while (true)
            {
                read_Time = SR.ReadLine();
                if (read_Time == null)
                {
                    break;
                }
                else if (read_Time == "[DateTime]")
                {
                    Check_StopTime = Conversions.ToDate(SR.ReadLine());

                    read_Time = SR.ReadLine();
                    // The line after the date is consumed here whether or not it is the tag.
                    if (read_Time == "[Worker]")
                        Check_Operator = SR.ReadLine();
                    else
                    {
                        Check_Operator = "";
                    }
                }
                else
                {
                    // Any line that is not a [DateTime] tag, blank lines included, resets the stop
                    // time to now, even after a date was read.
                    Check_StopTime = DateTime.Now;
                }
            }
            SR.Close();
            SR.Dispose();
        }

        public void SaveTime(string Fn, string Time_Stop, string Time_Operator)   // 保存到期日到txt文档记录下来
        {
            Check_StopTime = Conversions.ToDate(Time_Stop);
            Check_Operator = Time_Operator;
            if (File.Exists(Fn))
                File.Delete(Fn);
            // Delete then create leaves an empty file, so the append below writes only the four
            // new lines.
            FileStream FM0 = new FileStream(Fn, FileMode.OpenOrCreate);
            FM0.Close();

            FileStream FM = new FileStream(Fn, FileMode.Append);
            StreamWriter SW = new StreamWriter(FM);
            SW.WriteLine("[DateTime]");
            SW.WriteLine(Check_StopTime);
            SW.WriteLine("[Worker]");
            SW.WriteLine(Check_Operator);
            SW.Close();
            SW.Dispose();
            FM.Close();
            FM.Dispose();
        }

        public void CountTime(DateTime Time_Stop)
        {
            // Negative once Time_Stop has passed; for a stop 1 day 2 hours 30 minutes ahead, Day
            // is 1, Hour 2 and Minute 30.
            Check_TimeSpan = Time_Stop.Subtract(DateTime.Now);

            Check_Time_Day = Check_TimeSpan.Days;
            Check_Time_Hour = Check_TimeSpan.Hours;
            Check_Time_Minute = Check_TimeSpan.Minutes;
            Check_Time_Second = Check_TimeSpan.Seconds;
        }
    }
}
