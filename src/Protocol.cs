/// <summary>
/// Numeric codes for a two-level message scheme. Cmd gives the category carried in a message's
/// messageId byte. Each Param enum lists the subcommands whose values go into the subId byte within
/// that category. Every Param enum restarts at NULL_PARA = 0, so a subId only has meaning together
/// with its messageId: 1 is USER_REQUEST_LOGIN_PARA under LOGON_USERCMD but USER_ENTER_BATTLE_PARA
/// under BATTLE_USERCMD. Values follow declaration order unless set explicitly, so inserting or
/// reordering a member shifts the code of every later member.
/// </summary>
public class Protocol {
	
	/// <summary>
	/// Category codes. The message constructors cast them to byte, so each value must stay within 0
	/// to 255. Implicit values run from NULL_USERCMD 0 through TASK_USERCMD 7.
	/// </summary>
	public enum Cmd {
		NULL_USERCMD = 0,
		LOGON_USERCMD,
		LOBBY_USERCMD,
		BATTLE_USERCMD,
		CHARAC_USERCMD,	
		CHAT_USERCMD,	
		FRIEND_USERCMD,	
		TASK_USERCMD,
		/// <summary>
		/// Explicitly set to 9, so 8 has no name in this enum. PVP_USERCMD, YQDQ_USERCMD and
		/// ITEM_USERCMD then follow as 10, 11 and 12.
		/// </summary>
		CARD_USERCMD = 9,
		PVP_USERCMD,
		YQDQ_USERCMD,
		ITEM_USERCMD,
	};
	
	/// <summary>
	/// Subcommands for the LOGON_USERCMD category, numbered 1 to 12 after NULL_PARA.
	/// </summary>
	public enum LoginParam {
		NULL_PARA = 0,
        USER_REQUEST_LOGIN_PARA,
        USER_RETURN_LOGIN_PARA,
        USER_REQUEST_IS_CREATE_CHARACTER_PARA,
        USER_RETURN_IS_CHARACTER_PARA,
        USER_REQUEST_CREATE_CHARACTER_PARA,
        USER_RETURN_CREATE_CHARACTER_PARA,
        USER_REQUEST_REGISTER_ACCOUNT_PARA,
        USER_RETURN_REGISTER_ACCOUNT_PARA,
        USER_REQUEST_GUEST_COUNT_PARA,
        USER_RETURN_GUEST_COUNT_PARA,
        USER_SYNC_SYSTEM_TIME_PARA, //同步服务器的系统时间
        USER_NTF_KICK_PLAYER_PARA,
	};
	
	public enum LobbyParam {
		NULL_PARA = 0,
		USER_ENTERLOBBY_PARA,
	};

	/// <summary>
	/// Subcommands for BATTLE_USERCMD, numbered 1 to 15. Each stBattleUserCmd subclass stores one
	/// of them as its subId; for example, USER_RETURN_CARD_DATA_PARA is 2 and
	/// USER_RETURN_CLEAN_MAP_REWARD_PARA is 15.
	/// </summary>
	public enum BattleParam {
		NULL_PARA = 0,
        USER_ENTER_BATTLE_PARA,
        USER_RETURN_CARD_DATA_PARA,
        USER_REQUEST_BATTLE_PARA,
        USER_REQUEST_AUTOBATTLE_PARA,
        USER_RETURN_AUTOBATTLE_PARA, //返回战斗包
        USER_REQUEST_PVP_BATTLE_PARA, //竞技场请求战斗
        USER_MANUAL_CARD_HANDTOBATTLE_PARA, //手牌上阵
        USER_MANUAL_CARD_BATTLETOHAND_PARA, //阵位牌下阵
        USER_MANUAL_BATTLE_PARA,
        USER_REQUEST_YQDQ_BATTLE_PARA,
        USER_CLEAN_MAP_PARA,//扫荡
        USER_REQUEST_CLEAN_MAP_END_TIME_PARA,	//查询扫荡完毕时间
        USER_RETURN_CLEAN_MAP_END_TIME_PARA,	//返回扫荡完毕时间
        USER_RESET_CLEAN_MAP_END_TIME_PARA,	//取消扫荡
        USER_RETURN_CLEAN_MAP_REWARD_PARA,	//返回奖励内容
	};

	/// <summary>
	/// Subcommands for CHARAC_USERCMD. The members up to USER_RETURN_DRUM_INFO_PARA take 1 to 27.
	/// The explicit value further down restarts counting at 30, and the last member,
	/// USER_RETURN_WORLD_CHAT_COUNT_PARA, ends at 70, which still fits the byte subId.
	/// </summary>
	public enum CharacParam {
		NULL_PARA = 0,
		USER_RETURN_USER_INFO_PARA,
		USER_REQUEST_MAPDATA_PARA,
        USER_RETURN_MAPDATA_PARA,
        USER_REQUEST_START_BET_PARA,
        USER_RETURN_BET_RESULT_PARA, //返回寻宝结果
        USER_CHANGE_BET_RESULT_PARA, //寻宝结果修改
        USER_TAKE_BET_REWARD_PARA, //领取寻宝
        USER_REQUEST_BETDAYCOUNT_PARA,  //查询寻宝天数
        USER_RETURN_BETDAYCOUNT_PARA,
        USER_START_HUNT_PARA,
        USER_REQUEST_HUNT_DATA_PARA,
        USER_RETURN_HUNT_DATA_PARA,      //返回猎取数据
        USER_REQUEST_GET_HUNT_REWARD_PARA,//猎取
        USER_DRAW_OUT_PARA,      //抽奖
        USER_RETURN_DRAW_RESULT_PARA,
        USER_REQUEST_DRAW_DATA_PARA,  //请求抽奖界面数据
        USER_RETURN_DRAW_DATA_PARA,
        USER_BUY_ITEM_PARA,  //购买道具(已过时)
        USER_BUY_JIANGHUN_PARA,     //购买将魂 
        USER_REQUEST_JIANGHUNINFO_PARA,//请求将魂信息 
        USER_RETURN_JIANGHUNINFO_PARA,
        USER_GET_HUNYU_PARA,//获取魂玉
        USER_UPGRADE_HUNYU_PARA, //升级魂玉
        USER_RESET_HUNYU_PARA, //重置等级
        USER_GET_DRUM_PARA, //咬一口牌
        USER_REQUEST_DRUM_INFO_PARA, //请求咬一口信息
        USER_RETURN_DRUM_INFO_PARA,
        /// <summary>
        /// Fixed at 30, which leaves 28 and 29 unnamed. The members after it count on from 31, so
        /// USER_RETURN_REWARD_BOX_PARA is 31 and USER_TAKE_BOX_REWARD_PARA is 32.
        /// </summary>
        USER_REQUEST_REWARD_BOX_PARA = 30, //请求内购宝箱
        USER_RETURN_REWARD_BOX_PARA,
        USER_TAKE_BOX_REWARD_PARA,
        USER_EXCHANGE_ITEM_PARA,	//兑换道具
        USER_REQUEST_ALTAR_INFO_PARA,
        USER_RETURN_ALTAR_INFO_PARA,
        USER_UPDATE_ALTAR_PARA,	//更新祭坛
        USER_NTF_TYROID_PARA,   //获取体力
        USER_FINISH_TYROID_PARA,    //扣除体力
        USER_REQUEST_TUJIAN_PARA,   //请求图鉴
        USER_RETURN_TUJIAN_PARA,
        USER_REQUEST_HUNT_CHANGE_PARA,  //请求转换猎取内容
        USER_REQUEST_RETURN_ADD_TYRO_PARA,
        USER_RETURN_EXCHANGE_ITEM_PARA,
        USER_SET_HEAD_PARA,	//设置头像
        USER_ADD_ACTION_PARA,   //添加体力点
		USER_ADD_CARD_PACK_PARA,	//添加卡背入内容
        USER_REQUEST_PAY_DOUBLE_INFO_PARA,  //请求充值信息
        USER_RETURN_PAY_DOUBLE_INFO_PARA,
		USER_REQUEST_LOGIN_INFO_PARA,	//请求登入奖励培训
		USER_RETURN_LOGIN_INFO_PARA,	//返回登入奖励培训
		USER_TAKE_LOGIN_REWARD_PARA,	//领取登入奖励
        USER_RETURN_LOGIN_REWARD_PARA,  //返回登入领取结果
		USER_REQUEST_SET_DIALOG_BOX_SHOW_PARA,	//请求配置是否提示消耗限时劵
		USER_SET_DIALOG_BOX_REMIND_PARA,    //配置是否提示消耗限时劵
		USER_REQUEST_ENCOURAGE_INFO_PARA,	//请求激励礼包数据
		USER_RETURN_ENCOURAGE_INFO_PARA,	//返回激劵包数据
		USER_TAKE_ENCOURAGE_PARA,	//领取激励礼包
		USER_GET_GIFT_ID_PARA,      //请求巨款礼包
		USER_BUY_MONCARD_PARA,		//购买月卡
		USER_REQUEST_MONCARD_INFO_PARA,	//请求月卡信息
		USER_RETURN_MONCARD_INFO_PARA,	//返回月卡信息
		USER_TAKE_MONCARD_REWARD_PARA,	//领取月卡奖励
		USER_EXCHANGE_GIFT_CODE_PARA, //兑换礼包码
		USER_EXCHANGE_GOLD_PARA,	//兑换充值钱币
        USER_REQUEST_HOT_INFO_PARA, //请求惊喜
        USER_RETURN_HOT_INFO_PARA,  //返回惊喜
        USER_TAKE_ACTION_PARA,      //领取体力
		USER_TAKE_TOTALCHONGZHI_PARA,
		USER_REQUEST_WORLD_CHAT_COUNT_PARA,
		USER_RETURN_WORLD_CHAT_COUNT_PARA,
	};

	/// <summary>
	/// Subcommands for CARD_USERCMD, numbered 1 to 11. stCardUserCmd puts messageId in this
	/// category and leaves subId at NULL_PARA until a subclass sets it.
	/// </summary>
	public enum CardParam {
		NULL_PARA = 0,
        USER_REQUEST_CARD_INFO_PARA,
        USER_RETURN_CARD_INFO_PARA,
        USER_CARD_CHANGE_PARA,//卡牌改变
        USER_SETTING_CARD_ARR_PARA, //卡牌设置阵形
        USER_UPDATE_CARD_LEVEL_PARA, //卡牌升级
        USER_UPDATE_CARD_STAR_PARA, //卡牌升星
        USER_ZHUANSHENG_CARD_PARA, //卡牌转生
        USER_SELECT_BATTLE_CARDARR_PARA, //选牌上阵
        USER_MAGIC_CHANGE_PARA, //符咒改变
        USER_UPDATE_MAGIC_LEVEL_PARA, //符咒升级
        USER_SELL_CARD_PARA, //贩卖卡牌
	};
	
	/// <summary>
	/// Subcommands for TASK_USERCMD, numbered 1 and 2.
	/// </summary>
	public enum TaskParam {
		NULL_PARA = 0,
		USER_REQUEST_TASK_INFO_PARA,
		USER_REFRESH_TASK_LIST_PARA,
	};
	
	public enum ChatParam {
		NULL_PARA = 0,
		USER_CHAT_PARA,
	};	
	
	/// <summary>
	/// Subcommands for FRIEND_USERCMD, numbered 1 to 9.
	/// </summary>
	public enum FriendParam {
		NULL_PARA = 0,
		USER_ADD_FRIEND_PARA,			//添加好友请求
		USER_RETURN_ADD_FRIEND_PARA,	//返回添加好友结果
		USER_DEL_FRIEND_PARA,			//删除好友
		USER_REQUEST_FRIEND_LIST_PARA,	//请求好友列表
		USER_RETURN_FRIEND_LIST_PARA,	//请求返回列表
		USER_REQUEST_ADDINVITE_LIST_PARA,	//请求申请列表
		USER_RETURN_ADDINVITE_LIST_PARA,	//返回申请列表
		USER_AGREE_ADDINVITE_PARA,			//同意添加好友	
        USER_SEND_ACTION_PARA,		//赠送好友体力	
	};
	
	/// <summary>
	/// Subcommands for PVP_USERCMD, numbered 1 to 5.
	/// </summary>
	public enum PvPParam {
		NULL_PARA = 0,
		USER_REQUEST_PVP_MATCH_ENEMY_PARA,   //手动匹配玩家
		USER_RETURN_PVP_MATCH_ENEMY_PARA,	//返回匹配玩家结果
		USER_REQUEST_PVP_TOP10_INFO_PARA,	//请求竞技场前10名信息
		USER_RETURN_PVP_TOP10_INFO_PARA,	//返回前10名信息
        USER_CLEAR_PVP_CDTIME_PARA,	//清除CD时间
	};

	/// <summary>
	/// Subcommands for YQDQ_USERCMD, numbered 1 to 7.
	/// </summary>
	public enum YQDQParam {
		NULL_PARA = 0,
		USER_REQUEST_YQDQ_INFO_PARA,
		USER_RETURN_YQDQ_INFO_PARA,
		USER_REFRESH_FIGHTCAMP_PARA,
		USER_RESET_FIGHT_PARA,
		USER_YQDQCK_PARA,
		USER_BUY_YQDQ_PARA,
		USER_EXCHANGE_YQDQ_SHOP_PARA,
	};

	/// <summary>
	/// Subcommands for ITEM_USERCMD. The values run 1 to 4 and then jump to 71.
	/// </summary>
	public enum ItemParam {
		NULL_PARA = 0,
		USER_ITEM_CHANGE_PARA,
		USER_USE_ITEM_PARA,
        USER_REQUEST_ITEM_INFO_PARA,	//请求道具信息
        USER_RETURN_ITEM_INFO_PARA,		//返回道具信息
		/// <summary>
		/// Pinned to 71, so the values 5 through 70 carry no name in this enum.
		/// </summary>
		USER_OPEN_TREASURE_BOX_INFO_PARA = 71,
	};
}
