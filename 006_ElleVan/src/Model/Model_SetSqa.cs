/*
 * Declares part of the partial class Model_SetSqa, a ModelBase subclass, as a set of static
 * delegate fields whose types come from Framework.Param or System. They fall into condition
 * checkers, exception filters, dependent-parameter change callbacks, set-argument formatters and
 * plain Func delegates. Because every field is static, one value is shared by all Model_SetSqa
 * instances. No field has an initializer here, so each starts as null, the default for a
 * delegate-typed static field.
 */
using Framework;
using Framework.Param;
using System;
namespace ElleVan.Model
{
	public partial class Model_SetSqa : ModelBase
	{
		/// <summary>
		/// Fields of type ParamBase.ScpiCommandConditionChecker, such as this one, are declared in
		/// several places through the list rather than in one block.
		/// </summary>
		private static ParamBase.ScpiCommandConditionChecker notSimulatedCheck;
		private static ParamBase.ScpiCommandConditionChecker multiChannelCheck;
		private static ParamBase.ScpiCommandConditionChecker sqaUnitCheck;
		private static ParamBase.ScpiCommandConditionChecker signalAnalyzerUnitCheck;
		private static ParamBase.ScpiCommandConditionChecker sqaOrVsaModelCheck;
		private static ParamBase.ScpiCommandConditionChecker multiChannelSqaCheck;
		private static ParamBase.ScpiCommandConditionChecker multiChannelNonSqaCheck;
		/// <summary>
		/// Three fields share the type ParamBase.ScpiCommandExceptionFilter: this one,
		/// scpiExceptionFilter and formatExceptionOnSetFilter.
		/// </summary>
		private static ParamBase.ScpiCommandExceptionFilter setFormatExceptionFilter;
		/// <summary>
		/// Most of the change callbacks use ParamBase.DependentParamChanged. Only
		/// carrierFrequencyChanged uses SelfDependentParamChanged instead.
		/// </summary>
		private static ParamBase.DependentParamChanged clockSourceChanged;
		private static ParamBase.DependentParamChanged triggerSourceChanged;
		private static ParamBase.DependentParamChanged triggerSlopeChanged;
		/// <summary>
		/// This type comes from ParamNum, not ParamBase. perKibiFormat and kibiFormat share it.
		/// </summary>
		private static ParamNum.ScpiSetArgFormat periodFormat;
		private static ParamBase.DependentParamChanged traceImpedanceChanged;
		private static ParamBase.ScpiCommandConditionChecker matchingUnitAndModelCheck;
		private static ParamBase.ScpiCommandConditionChecker vsaUnitAndModelCheck;
		private static ParamBase.ScpiCommandConditionChecker sqaUnitAndModelCheck;
		private static ParamBase.DependentParamChanged triggerModeChanged;
		private static ParamBase.ScpiCommandConditionChecker sqaOrVsaUnitAndModelCheck;
		private static ParamBase.DependentParamChanged outputModeChanged;
		private static ParamBase.DependentParamChanged rolloffFilterChanged;
		private static ParamBase.ScpiCommandConditionChecker singleChannelSqaOrVsaCheck;
		private static ParamBase.ScpiCommandExceptionFilter scpiExceptionFilter;
		private static ParamBase.DependentParamChanged walshModeChanged;
		private static ParamBase.DependentParamChanged weightingMethodChanged;
		private static ParamBase.ScpiCommandConditionChecker sqaCheck;
		/// <summary>
		/// This is the first of ten callbacks, numbered 20 through 29, that share one delegate
		/// type.
		/// </summary>
		private static ParamBase.DependentParamChanged conversion20Changed;
		private static ParamBase.DependentParamChanged conversion21Changed;
		private static ParamBase.DependentParamChanged conversion22Changed;
		private static ParamBase.DependentParamChanged conversion23Changed;
		private static ParamBase.DependentParamChanged conversion24Changed;
		private static ParamBase.DependentParamChanged conversion25Changed;
		private static ParamBase.DependentParamChanged conversion26Changed;
		private static ParamBase.DependentParamChanged conversion27Changed;
		private static ParamBase.DependentParamChanged conversion28Changed;
		private static ParamBase.DependentParamChanged conversion29Changed;
		private static ParamBase.DependentParamChanged symbolCountChanged;
		private static ParamBase.ScpiCommandConditionChecker vsaModelCheck;
		private static ParamBase.ScpiCommandConditionChecker sqaModelCheck;
		private static ParamBase.ScpiCommandExceptionFilter formatExceptionOnSetFilter;
		private static ParamBase.DependentParamChanged demodulationStandardChanged;
		private static ParamBase.DependentParamChanged headerModeChanged;
		private static ParamBase.DependentParamChanged cellIdChanged;
		private static ParamBase.ScpiCommandConditionChecker sqaUnitOnlyCheck;
		/// <summary>
		/// This is the only field in the class typed as ParamBase.SelfDependentParamChanged.
		/// </summary>
		private static ParamBase.SelfDependentParamChanged carrierFrequencyChanged;
		/// <summary>
		/// This and the next two fields each map a long to a string.
		/// </summary>
		private static Func<long, string> kiloFormatShort;
		private static Func<long, string> kiloFormatMedium;
		private static Func<long, string> kiloFormatLong;
		private static ParamNum.ScpiSetArgFormat perKibiFormat;
		private static ParamNum.ScpiSetArgFormat kibiFormat;
		/// <summary>
		/// This and the next field are predicates that take a ushort and return a bool.
		/// </summary>
		private static Func<ushort, bool> pidSupportedCheck;
		private static Func<ushort, bool> pidOrExaCheck;
	}
}
