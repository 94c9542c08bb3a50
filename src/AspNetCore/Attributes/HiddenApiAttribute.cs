using System;
using Microsoft.AspNetCore.Mvc.ApiExplorer;

namespace LORDELIX.AspNetCore.Attributes
{
    /// <summary>
    /// 添加此特性，将隐藏API进入文档。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class HiddenApiAttribute : Attribute, IApiDescriptionVisibilityProvider
    {
        /// <summary>
        /// 不进入API文档
        /// </summary>
        public Boolean IgnoreApi => true;
    }
}
