/// <summary>The boost used during an endless run, for the analytics.</summary>
public enum During_boost
{
    grocery,
    happyHour
}
