/*
 * Maps an inspection's header row: its category, an overall defect code, semicolon-separated
 * attachment paths, and the detail rows linked to it.
 */
using SqlSugar;
using System.Collections.Generic;
using SolleRa.WpfModule.Data.Models;

namespace Biz.Inspection.Models
{
    /// <summary>
    /// Details is filled only when a query requests it with Includes, matching each detail's
    /// InspectionRecordId to this record's key; otherwise it stays null.
    /// </summary>
    [SugarTable(TableDescription = "检测记录")]
    public class InspectionRecord : BizRecordBase
    {
        /// <summary>
        /// 检测项目类别（如：硬度、拉伸、外观、尺寸、NDT）
        /// </summary>
        [SugarColumn(Length = 50, ColumnDescription = "检测项目类别")]
        public string? InspectionType { get; set; }

        /// <summary>
        /// 不合格代码（若整体不合格，填写主要原因代码）
        /// </summary>
        [SugarColumn(Length = 50, ColumnDescription = "不合格代码")]
        public string? DefectCode { get; set; }

        /// <summary>
        /// 图片/附件路径（多个路径用分号分隔）
        /// </summary>
        [SugarColumn(Length = 500, ColumnDescription = "图片/附件路径")]
        public string? AttachmentPaths { get; set; }

        /// <summary>
        /// 检测明细记录导航属性
        /// </summary>
        [Navigate(NavigateType.OneToMany, nameof(InspectionDetailRecord.InspectionRecordId))]
        public List<InspectionDetailRecord> Details { get; set; }
    }
}
