/// <summary>The achievements, by number.</summary>
public enum AchievementType
{
    Type10 = 10,
    Type20 = 20,
    Type37 = 37,
    Type5 = 5,
    Type6 = 6,
    Type14 = 14,
    Type19 = 19,
    Type52 = 52
}
