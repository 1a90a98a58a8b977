namespace ETHotfix
{
	/// <summary>
	/// No member has an explicit value, so each one's number is its position: UpdateGold is 0,
	/// UpdateRedDiamond 1, LobbyMaps 2. Inserting, removing or reordering a member renumbers every
	/// member after it, so add new members at the end to keep existing numbers.
	/// </summary>
	public enum Msg
	{
		/// <summary>
		/// As the 0 member, this is also what an unset Msg field holds.
		/// </summary>
		UpdateGold,//更新金币
		
		UpdateRedDiamond,//更新红钻
		
		LobbyMaps,//大厅地图
		
		CannonMultipleInfos,//炮倍解锁信息
		
		BatteryInfo,//炮台解锁信息

		ChangeWindow,//切换界面
		
		Emails,//邮件信息
		
		AttackMonster, //攻击事件
		
		AutoRefreshMonster,//自动刷鱼
		
		ManualRefreshMonster,//手动刷鱼
		
		UnLockCannonMultiple,//解锁炮倍
		
		EquipCannonMultiple,//装备炮倍
		
		UnLockBattery,//解锁炮台
		
		EquipBattery,//装备炮台
		
		HeroChageWeapon, // 炮台武器更换 更换射击样式
		
		AutoAttackChange, //高级式炮可使用自动发射

		UseItem,//使用道具
		
		BatteryOrCannonChange,//炮倍,炮台改变
		
		Actor_GetServerConfig,//获取到服务器的配置信息
		
		Task,//任务信息
		
		FinishTask,//完成任务
		
		AllExchangeInfo,//所有兑换信息
		
		AllBagInfo,//背包所有信息

		OnekeyGetTaskReward,//一键领取任务奖励
		
		GetLivenessReward,//领取活跃度奖励
		
		Sign,//8.30
		
		SignReward,//8.31
		
		Rank,//8.32

		ExchangeItem,//兑换物品

		RefreshUI,//刷新UI

		RedPocketProgress,//红包进度

		RedPocketReward,//领取红包奖励

		PayNewOrder,//充值方式

		UserChargeDetails,//充值详情

		UserFirstCharge,//首充信息

		UserFirstChargeReward,//获取首充奖励
		
		LoginReward,//领取积分奖励

		OnlineRewardData,//在线奖励活动信息
		
		GetOnlineReward,//领取奖励

		ZhaoCaiInfo,//领取招财符信息

		GetZhaoCaiReward,//领取招财符

		GetCunQianBoxReward,//领取存钱罐奖励

		GetCardInfo,//领取月卡信息

		GetCardReward,//领取月卡

		QueryChargeOrder,//查询订单是否完成

		ReGetUserInfo,//重新获取基础信息

		VipInfoGet,//VIP奖励

		GlobalMessage,//系统消息

		NewPlane,//飞机出现
		
		PlaneOutOrDie,//飞机死亡或飞走了
		
		PlaneClear, //飞机场景清理
		
		ChangeBossRound,//转换Boss局
		
		BossDrop,//高倍鱼掉落
		
		GameBossHelp,//100倍boss出现
		
		PaoTaiUnLockInfo,//炮台相关信息
		
		UserIsOffLine,//账号被顶了
		
		RedPoint,//红点刷新
		
		SetRealName,// 设置用户实名
		
		LoginResultMsg,//登录结果消息
		
		YaoQianShu,//摇钱树消息

		JuBaoPen,//聚宝盆

		JuBaoPenReward,//领取聚宝盆

		Treasure,//集娃增倍

		NewPlaneGroup,//一波飞机开始

		RedPocketProgressClient,//发送红包进度

		EmailsReward,//领取邮件奖励

		KuangData,

		BuyKuang,

		SellKuang,

		RedPocketProgressEx,//红包进度Ex 不需要点击兑换图标

		RedPocketRewardEx,//红包兑换

		GetNewUserActivity,

		GetNewUserActivityReward,

		NewUserActivityCash,

		NewUserActivityRewardNotify,

		WorldBossHpUpdate,

		TreasureLootData,

		JoinTreasureLoot,

		TreasureLootHistoryData,

		BlindBoxData,

		BlindBoxReward,

		RichGameDataGet,

		RichGameStart,

		RichGameLockCard,

		RichGameReGetCard,

		RichGameGetReward,

		GetChargeFanLiData,

		GetChargeFanLiReward,

		EnterSpaceWar, //进入空间站战争

		SpaceWarBetAction, //下注成功

		SpaceWarDealAction, //刷牌成功

		SpaceWarSettlementAction, //结算信息

		SpaceWarReadyAction, //准备

		LeaveSpaceWar, //离开空间站战争

		SpaceWarStateChange, //转换状态

		AlipayDataSet,

		GetUserSkin,

		//2019/4/11
		C2C_UpdateNewUserActivityExp,

		SpaceWarRecords, //空间站战绩

		SpaceWarStand, //刷新座位
		
		//地址定位信息
    	AyncLocation,
    	
    	//用户更新
    	AyncUserInfo,

		AyncSkill, 

		DianShiChengJinData,

		DianShiChengJinRefresh,

		LuckyChouData,

		/// <summary>
		/// Being last, this has the highest value; members added after it leave earlier numbers
		/// unchanged.
		/// </summary>
		LuckyChouAction,
	}

}
