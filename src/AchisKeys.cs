/// <summary>Achievement numbers that the code names: the first and the twentieth task, and seven days in a row.</summary>
public static class AchisKeys {
	
	public const int TASK_1 = 11;
	
	public const int TASK_2 = 12;
	
	public const int SEVEN = 13;
	
}
