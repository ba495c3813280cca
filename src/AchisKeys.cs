/// <summary>Achievement numbers that the code names; the task ones keep the numbers their twin code uses.</summary>
public static class AchisKeys {
	
	public const int TASK_1 = 11;
	
	public const int TASK_2 = 12;
	
	public const int SEVEN = 13;
	
}
