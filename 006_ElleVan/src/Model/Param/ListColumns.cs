namespace ElleVan.Model.Param
{
    // The columns of the jitter table and of its result data under the names their readers
    // use. Separate enums, so the lists' own column enums keep one name per value (their
    // ToString() gives the column key).
    internal enum CylatroTableListCol
    {
        FREQ = Param_CylatroTable.ElemPointListType.Freq,
        MASK = Param_CylatroTable.ElemPointListType.Mask,
        MAXLIMIT = Param_CylatroTable.ElemPointListType.UpperLimit,
        MINLIMIT = Param_CylatroTable.ElemPointListType.LowerLimit,
        UI = Param_CylatroTable.ElemPointListType.MeasUI,
        UI_ESTIMATED = Param_CylatroTable.ElemPointListType.EstimateUI,
        CHKBOX = Param_CylatroTable.ElemPointListType.CheckBox,
    }

    internal enum ResultDataCol
    {
        EYE = Param_CylatroResultData.JTLRESULT_DATA_INDEX.Position,
        MEAS_JUDGE = Param_CylatroResultData.JTLRESULT_DATA_INDEX.Judge,
        ESTIMATE = Param_CylatroResultData.JTLRESULT_DATA_INDEX.EstimateJudge,
    }

    internal static class Param_Prbs
    {
        internal enum PROPERTY_INDEX
        {
            Freq = Param_CylatroTable.ElemPointListType.Freq,
            Mask = Param_CylatroTable.ElemPointListType.Mask,
            UpLimit = Param_CylatroTable.ElemPointListType.UpperLimit,
            LowLimit = Param_CylatroTable.ElemPointListType.LowerLimit,
            MeasUI = Param_CylatroTable.ElemPointListType.MeasUI,
            Jdg = Param_CylatroTable.ElemPointListType.Judge,
            MeasStop = Param_CylatroTable.ElemPointListType.Flow,
            Image = Param_CylatroTable.ElemPointListType.CheckBox,
        }
    }
}
