/// <summary>
/// Names 28 states with explicit, consecutive integer values from 0 to 27, grouped by name suffix;
/// casting to int yields these fixed numbers, so renumbering changes them.
/// </summary>
public enum d_st
{
	Stand_4fen3 = 0,//4分3模型
	Talk_4fen3 = 1,//4分3模型
	Talk_unhappy_4fen3 = 2,
	Walk_4fen3 = 3,
	Smile_4fen3 = 4,
	Stand_unhappy_4fen3 = 5,
	Stand1_b = 6,
	Stand2_b = 7,
	Talk01_b = 8,
	Talk02_b = 9,
	Talk1_b = 10,
	Talk2_b = 11,
	Talk3_b = 12,
	Talk4_b = 13,
	Scared_b = 14,
	Scared2_b = 15,
	Walk_b = 16,
	Stand_c = 17,
	Talk_c = 18,
	Walk_c = 19,
	Stand_z = 20,
	Smile_Talk_z = 21,
	Smile_z = 22,
	Happy_z = 23,
	HuiShou_z = 24,
	HappyHand_z = 25,
	HappyTalk_z = 26,
	run_cRun = 27,
}
