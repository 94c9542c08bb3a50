/*
 * Builds the same JSON response envelope as DGResult but with lowercase property names, and it
 * writes the status under the key code. The properties are copied into an anonymous object only
 * when MVC executes the result, and the JsonResult base then serializes that object.
 */
using LORDELIX.Helpers.Internal;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using NewLife;

namespace LORDELIX.Helpers
{
    /// <summary>
    /// dg返回结果标准格式
    /// </summary>
    public class DvResult : JsonResult
    {
        public string id { get; set; }
        /// <summary>
        /// 返回内容
        /// </summary>
        public String message { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public Object data { get; set; }
        /// <summary>
        /// 扩展数据
        /// </summary>
        public Object extData { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime operationTime { get; set; }
        /// <summary>
        /// Sets no id; ExecuteResultAsync assigns a GUID if it is still blank when the response is
        /// written.
        /// </summary>
        public DvResult() : base(null)
        {
            code = StateCode.Failing;
            operationTime = DateTime.Now;
        }

        public DvResult(StateCode code, String message, Object data = null, Object extdata = null) : base(null)
        {
            this.code = code;
            this.message = message;
            this.data = data;
            operationTime = DateTime.Now;
            this.extData = extdata;
            id = Guid.NewGuid().ToString();
        }
        /// <summary>
        /// code状态码
        /// </summary>
        public StateCode code { get; set; } = StateCode.Failing;
        public override Task ExecuteResultAsync(ActionContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }
            // A missing or whitespace id is replaced by a new GUID so the serialized body includes
            // one.
            if (StringHelper.IsNullOrWhiteSpace(id))
            {
                id = Guid.NewGuid().ToString();
            }
            // The other keys take their names from the lowercase properties through projection, so
            // renaming a property renames its JSON key; any earlier Value is overwritten.
            Value = new
            {
                code = this.code.Value(),
                message = this.message,
                operationTime,
                data,
                extData,
                id
            };
            return base.ExecuteResultAsync(context);
        }
    }
}
