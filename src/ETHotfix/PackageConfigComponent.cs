/*
 * Holds the WeChat login and pay ids and the Alipay parameters through one shared instance, whose
 * fields start with default values set by their initializers. Init reads GameId from
 * ChargeComponent and ChannelId from LoginHelper. It picks a value set by game and channel,
 * overwrites the fields, and passes the three Alipay values to the Java side through
 * LoginHelper.CallJavaFunc("SetAliPayData", ...). Code that reads these ids after Init sees the
 * chosen set; code that reads them before Init sees the defaults.
 */
using UnityEngine;
namespace ETHotfix
{
    public class PackageConfigComponent
    {
        static private PackageConfigComponent _Instance;
        /// <summary>
        /// Creates the instance on first read and returns the same one after that.
        /// </summary>
        static public PackageConfigComponent Instance 
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new PackageConfigComponent();
                }
                return _Instance;
            }
        }

        //微信登录AppId
        public string WechatLoginAppId = "WECHAT_APP_ID_DEFAULT";
        //微信支付Id
        public string WechatPayId = "WECHAT_APP_ID_DEFAULT_01";

        //支付宝参数
        public string AliPayAppId = "ALIPAY_APP_ID_DEFAULT";
        public string AliPayPid = "ALIPAY_PID";
        public string AliPayPkey = "ALIPAY_PRIVATE_KEY_DEFAULT";

        //GameId（默认安卓时间窗）
        public string GameId { 
            get 
            {
                // Read fresh from ChargeComponent on every access and never cached, so each check
                // in Init sees the current value.
                return ChargeComponent.Instance.GameId;
            } 
        }
        //ChannelId渠道Id
        public int ChannelId {
            get 
            {
                // Evaluated anew on each read, so Init calls LoginHelper.GetChannelId twice: once
                // for the log and once for the switch.
                return LoginHelper.GetChannelId();
            }
        }
        /// <summary>
        /// 初始化读上下包参数
        /// </summary>
        public void Init() 
        {
            Debug.Log("开始初始化");
            Debug.Log("当前GameId：" + this.GameId);            
            // Any GameId other than 1006 or 1007 passes both checks, so the fields keep their
            // current values and no Java call is made.
            if (this.GameId == "1006") 
            {
                Debug.Log(string.Format("当前GameId：{0}, 当前ChannelId：{1}, 准备执行初始化参数", this.GameId, this.ChannelId));
                // Channels map to value sets: for example, 1033 takes the first set and 1038 takes
                // the second. 1037 is not listed, so it falls to default.
                switch (this.ChannelId)
                {
                    case 1030: 
                    case 1031:
                    case 1032: 
                    case 1033: 
                    case 1034: 
                    case 1035:
                        //微信登录AppId
                        this.WechatLoginAppId = "WECHAT_APP_ID_CHANNEL_A";
                        //微信支付Id
                        this.WechatPayId = "WECHAT_APP_ID_CHANNEL_A_01";
                        //支付宝参数
                        this.AliPayAppId = "ALIPAY_APP_ID_CHANNEL_A";
                        this.AliPayPid = "ALIPAY_PID";
                        this.AliPayPkey = "ALIPAY_PRIVATE_KEY_CHANNEL_A";
                        // Must follow the assignments above, because it sends the values just
                        // stored in the fields.
                        LoginHelper.CallJavaFunc("SetAliPayData", this.AliPayAppId, this.AliPayPid, this.AliPayPkey);
                        break;
                    case 1036: 
                    case 1038: 
                    case 1039: 
                    case 1040: 
                        //微信登录AppId
                        this.WechatLoginAppId = "WECHAT_APP_ID_CHANNEL_B";
                        //微信支付Id
                        this.WechatPayId = "WECHAT_APP_ID_CHANNEL_B_01";
                        //支付宝参数
                        this.AliPayAppId = "ALIPAY_APP_ID_DEFAULT";
                        this.AliPayPid = "ALIPAY_PID";
                        this.AliPayPkey = "ALIPAY_PRIVATE_KEY_CHANNEL_B";
                        LoginHelper.CallJavaFunc("SetAliPayData", this.AliPayAppId, this.AliPayPid, this.AliPayPkey);
                        break;
                    // Writes the same values as the field initializers, so running Init again
                    // resets any earlier channel choice.
                    default:
                        //微信登录AppId
                        this.WechatLoginAppId = "WECHAT_APP_ID_DEFAULT";
                        //微信支付Id
                        this.WechatPayId = "WECHAT_APP_ID_DEFAULT_01";
                        //支付宝参数
                        this.AliPayAppId = "ALIPAY_APP_ID_DEFAULT";
                        this.AliPayPid = "ALIPAY_PID";
                        this.AliPayPkey = "ALIPAY_PRIVATE_KEY_DEFAULT";
                        LoginHelper.CallJavaFunc("SetAliPayData", this.AliPayAppId, this.AliPayPid, this.AliPayPkey);
                        break;
                }
            }
            // For this game the channel is ignored, and one fixed set is applied.
            if (this.GameId == "1007")
            {
                //微信登录AppId
                this.WechatLoginAppId = "WECHAT_APP_ID_GAME_1007";
                //微信支付Id
                this.WechatPayId = "WECHAT_APP_ID_GAME_1007_01";
                //支付宝参数
                this.AliPayAppId = "ALIPAY_APP_ID_GAME_1007";
                this.AliPayPid = "ALIPAY_PID";
                this.AliPayPkey = "ALIPAY_PRIVATE_KEY_GAME_1007";
                LoginHelper.CallJavaFunc("SetAliPayData", this.AliPayAppId, this.AliPayPid, this.AliPayPkey);
            }
        }
    }
}
