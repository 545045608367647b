/// <summary>
/// Item indices. The materials keep their table numbers, 202 to 205.
/// </summary>
public enum eITEM_INDEX
{
	UNKNOWN,
	CASH,
	COIN,
	MAT_202 = 202,
	MAT_203,
	MAT_204,
	MAT_205,
}

/// <summary>
/// Rewards of the free ad. The int values build the reward's string keys and sprite names.
/// </summary>
public enum eAD_REWARD_TYPE
{
	GOLD_50 = 0,
	GOLD_100,
	GOLD_150,
	ITEM_202,
	ITEM_203,
	ITEM_204,
	ITEM_205,
	GEM_50,
	GEM_100,
	GEM_150,
}

public enum eCASH_SHOP_TYPE
{
	CASH,
	NOR_PACKAGE,
	EXCHANGE,
}

public enum eTRACKING_TYPE
{
	adReward,
	energyMax,
}

public enum eTRACKING_ID
{
	watchVideo,
	energyMax,
}

public enum ePLAY_STEP
{
	title,
}
