/// <summary>The daily tasks, by number.</summary>
public enum DailyType
{
    Type7 = 7
}
