using log4net;

namespace SpTools
{
    /// 
    /// 消息的类型，比如成功，警告，错误
    /// 
	public enum TypeOfMessage
	{
        /// 
        /// 成功
        /// 
        Success,
        /// 
        /// 警告
        /// 
		Warning,
        /// 
        /// 错误
        /// 
		Error,
	}
}
