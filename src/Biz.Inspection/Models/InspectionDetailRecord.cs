/*
 * Maps one measured line of an inspection to a SqlSugar table row, tied to its parent inspection
 * record through InspectionRecordId and ordered within it by ItemSeq. The limits and the measured
 * value are nullable doubles, so an item may have one bound or none. ActualValueText holds a
 * result that has no number. Each detail carries its own defect code and description, separate
 * from the parent's. Of the columns declared here, only the two ints are non-nullable.
 */
using SqlSugar;
using SolleRa.WpfModule.Data.Models;

namespace Biz.Inspection.Models
{
    /// <summary>
    /// No table name is given, so SqlSugar maps the class name. The three indexes serve lookups by
    /// parent record, by parent record in ItemSeq order, and by item code.
    /// </summary>
    [SugarTable(TableDescription = "检测明细记录")]
    [SugarIndex("idx_inspectionrecordid", nameof(InspectionRecordId), OrderByType.Asc)]
    [SugarIndex("idx_recordid_seq", nameof(InspectionRecordId), OrderByType.Asc, nameof(ItemSeq), OrderByType.Asc)]
    [SugarIndex("idx_itemcode", nameof(ItemCode), OrderByType.Asc)]
    public class InspectionDetailRecord : BizRecordBase
    {
        /// <summary>
        /// 关联检测记录Id
        /// </summary>
        [SugarColumn(IsNullable = false, ColumnDescription = "关联检测记录Id")]
        public int InspectionRecordId { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        [SugarColumn(IsNullable = false)]
        public int ItemSeq { get; set; }

        /// <summary>
        /// 检测项目代码
        /// </summary>
        [SugarColumn(Length = 50, ColumnDescription = "检测项目代码")]
        public string? ItemCode { get; set; }

        /// <summary>
        /// 检测项目名称
        /// </summary>
        [SugarColumn(Length = 100, ColumnDescription = "检测项目名称")]
        public string? ItemName { get; set; }

        /// <summary>
        /// 检测位置/点号（规范：Pt1、Pt2...）
        /// </summary>
        [SugarColumn(Length = 50, ColumnDescription = "检测位置/点号")]
        public string? Position { get; set; }

        /// <summary>
        /// 标准值/规格（如：HRC 28-32、抗拉强度 ≥1000MPa）
        /// </summary>
        [SugarColumn(Length = 200, ColumnDescription = "标准值/规格")]
        public string? StandardValue { get; set; }

        /// <summary>
        /// 上限值（数值型）
        /// </summary>
        [SugarColumn(ColumnDescription = "上限值")]
        public double? UpperLimit { get; set; }

        /// <summary>
        /// 下限值（数值型）
        /// </summary>
        [SugarColumn(ColumnDescription = "下限值")]
        public double? LowerLimit { get; set; }

        /// <summary>
        /// 实际测量值（数值型）
        /// </summary>
        [SugarColumn(ColumnDescription = "实际测量值（数值）")]
        public double? ActualValue { get; set; }

        /// <summary>
        /// 实际测量值（无法数值化时使用文本，如“合格”）
        /// </summary>
        [SugarColumn(Length = 200, ColumnDescription = "实际测量值（文本）")]
        public string? ActualValueText { get; set; }

        /// <summary>
        /// 不合格描述
        /// </summary>
        [SugarColumn(Length = 500, ColumnDescription = "不合格描述")]
        public string? DefectDescription { get; set; }

        /// <summary>
        /// 不合格代码（单条明细的不合格代码）
        /// </summary>
        [SugarColumn(Length = 50, ColumnDescription = "不合格代码")]
        public string? DefectCode { get; set; }

        /// <summary>
        /// 测量仪器编号
        /// </summary>
        [SugarColumn(Length = 50, ColumnDescription = "测量仪器编号")]
        public string? EquipmentNo { get; set; }
    }
}
