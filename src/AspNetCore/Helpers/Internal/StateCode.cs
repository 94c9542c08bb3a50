using System;

namespace LORDELIX.Helpers.Internal
{
    /// <summary>
    /// 状态码
    /// </summary>
    public enum StateCode
    {
        /// <summary>
        /// 失败
        /// </summary>
        Failing = 0,
        /// <summary>
        /// 成功
        /// </summary>
        Success = 1
    }

    /// <summary>
    /// 状态码扩展
    /// </summary>
    public static class StateCodeExtensions
    {
        /// <summary>
        /// 状态码的数值
        /// </summary>
        public static Int32 Value(this StateCode code) => (Int32)code;
    }
}
