using System;

public class ClsGetNow
{
    //取得时区时间: UTC 加 vTimeZone 小时
    public static DateTime GetNowTimeZone(string vTimeZone)
    {
        return DateTime.UtcNow.AddHours(Double.Parse(vTimeZone));
    }
}
