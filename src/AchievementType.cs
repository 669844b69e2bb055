/// <summary>The achievements, by number.</summary>
public enum AchievementType
{
    Type10 = 10,
    Type20 = 20,
    Type37 = 37
}
