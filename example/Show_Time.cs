/*
 * Command-line entry point that shows how long is left until a stored deadline. With only a file
 * path it loads and prints the stored record. With a date and an operator as well, it first saves
 * them, so the load that follows reads back the new record.
 */
using System;

namespace Dispose_Time
{
    public class Show_Time
    {
        static void Main(string[] args)   // 记录并读出到期日, 显示剩余时间
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: dotnet run --project example -- FILE [DATE OPERATOR]");
                return;
            }
            Handle_Time HT = new Handle_Time();
            if (args.Length >= 3)
                HT.SaveTime(args[0], args[1], args[2]);
            HT.LoadTime(args[0]);
            // CountTime splits the remaining time into day, hour, minute and second fields. It
            // must follow LoadTime so that it counts down to the loaded deadline.
            HT.CountTime(HT.Check_StopTime);
            Console.WriteLine("Deadline: " + HT.Check_StopTime.ToString("yyyy-MM-dd HH:mm:ss"));
            Console.WriteLine("Operator: " + HT.Check_Operator);
            Console.WriteLine("Left: " + HT.Check_Time_Day + " days " + HT.Check_Time_Hour + " hours "
                + HT.Check_Time_Minute + " minutes " + HT.Check_Time_Second + " seconds");
        }
    }
}
