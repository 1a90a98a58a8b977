/*
 * Integer login-method codes, running 1 to 6 with no zero entry.
 */
namespace ETHotfix
{
	public static class LoginType
	{
		public const int Editor = 1;
		
		public const int Tourist = 2;
		
		public const int WeChat = 3;
		
		public const int Voucher = 4;
		
		//微信认证码登陆
		public const int WechatCode = 5;
		
		//抹抹蚁登陆
		public const int MuMaYi = 6; 
	}
}
