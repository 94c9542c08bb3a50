/*
 * Wraps an API outcome as a JSON response: callers fill the status code, message, data, extra data
 * and id, and when MVC executes the result these are copied into an anonymous object that the
 * JsonResult base serializes. The base starts with a null value and is filled only at execution
 * time, so property changes made before then reach the output.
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
    public class DGResult : JsonResult
    {
        /// <summary>
        /// 返回内容
        /// </summary>
        public String Message { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public Object Data { get; set; }
        /// <summary>
        /// 扩展数据
        /// </summary>
        public Object ExtData { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OperationTime { get; set; }
        /// <summary>
        /// API来访ID
        /// </summary>
        public String Id { get; set; }
        /// <summary>
        /// Leaves Id unset; ExecuteResultAsync gives it a new GUID when the response is written.
        /// </summary>
        public DGResult() : base(null)
        {
            Code = StateCode.Failing;
            OperationTime = DateTime.Now;
        }

        public DGResult(StateCode code, String message, Object data = null, Object extdata = null) : base(null)
        {
            Code = code;
            Message = message;
            Data = data;
            OperationTime = DateTime.Now;
            ExtData = extdata;
            Id = Guid.NewGuid().ToString();
        }
        /// <summary>
        /// Code状态码
        /// </summary>
        public StateCode Code { get; set; } = StateCode.Failing;

        public override Task ExecuteResultAsync(ActionContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }
            // A blank Id, as after the parameterless constructor, gets a fresh GUID here so the
            // written response carries one.
            if (StringHelper.IsNullOrWhiteSpace(Id))
            {
                Id = Guid.NewGuid().ToString();
            }
            
            // The status goes under the key state as Code.Value(); Value is rebuilt on each
            // execution, replacing anything assigned to it earlier.
            Value = new
            {
                state = Code.Value(),
                message = Message,
                operationTime = OperationTime,
                data = Data,
                extData = ExtData,
                id = Id
            };
            return base.ExecuteResultAsync(context);
        }
    }
}
