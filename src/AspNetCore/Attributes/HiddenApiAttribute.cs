using System;

namespace LORDELIX.AspNetCore.Attributes
{
    /// <summary>
    /// 添加此特性，将隐藏API进入文档。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class HiddenApiAttribute : Attribute
    {
    }
}
