/*
 * Holds one delegate slot per command of this command pack as static fields: a CmdBase.SetCallback
 * for writing a value and a CmdBase.QueryCallback for reading one. Because the fields are static,
 * every instance of ScpiPackTrainPCIe shares the same handlers, and a delegate stored in one stays
 * reachable for as long as the type is loaded. Most commands get a matched set and query pair; a
 * few get only one side.
 */
using Framework;
using Framework.Command;

namespace TrainPCIe.SCPI
{
    internal partial class ScpiPackTrainPCIe : ScpiPackBase
    {
        /// <summary>
        /// None of these fields has an initializer, so each is null until something assigns it.
        /// Fields are paired by name, with the set and query handlers of one command sharing a
        /// prefix.
        /// </summary>
        private static CmdBase.SetCallback trainSetHandler;
        private static CmdBase.QueryCallback trainQueryHandler;

        private static CmdBase.SetCallback resetTrainChipSetHandler;
        private static CmdBase.QueryCallback resetTrainChipQueryHandler;

        private static CmdBase.SetCallback trainDelaySetHandler;
        private static CmdBase.QueryCallback trainDelayQueryHandler;

        private static CmdBase.SetCallback preSetSetHandler;
        private static CmdBase.QueryCallback preSetQueryHandler;

        private static CmdBase.SetCallback trainSpeedSetHandler;
        private static CmdBase.QueryCallback trainSpeedQueryHandler;

        private static CmdBase.SetCallback eqpreSetHandler;
        private static CmdBase.QueryCallback eqpreQueryHandler;

        /// <summary>
        /// dll has only a query handler, so this class holds a read path for it and no write path.
        /// customerTraining below is the same.
        /// </summary>
        private static CmdBase.QueryCallback dllQueryHandler;

        private static CmdBase.QueryCallback customerTrainingQueryHandler;

        private static CmdBase.SetCallback ltSetHandler;
        private static CmdBase.QueryCallback ltQueryHandler;
        /// <summary>
        /// The cmd and laneSkewMax set handlers come before both query handlers. Declaration order
        /// has no effect on static fields without initializers, so each set handler still pairs by
        /// name with its query handler below.
        /// </summary>
        private static CmdBase.SetCallback cmdSetHandler;
        private static CmdBase.SetCallback laneSkewMaxSetHandler;
        private static CmdBase.QueryCallback cmdQueryHandler;
        private static CmdBase.QueryCallback laneSkewMaxQueryHandler;

        private static CmdBase.QueryCallback loopBackPatternQueryHandler;
        private static CmdBase.SetCallback loopBackPatternSetHandler;

        private static CmdBase.QueryCallback phase23PatternQueryHandler;
        private static CmdBase.SetCallback phase23PatternSetHandler;

        private static CmdBase.QueryCallback loopbackStatePatternQueryHandler;
        private static CmdBase.SetCallback loopbackStatePatternSetHandler;

        private static CmdBase.QueryCallback bitRateQueryHandler;
        private static CmdBase.SetCallback bitRateSetHandler;

        private static CmdBase.QueryCallback bitRateLimitQueryHandler;
        private static CmdBase.SetCallback bitRateLimitSetHandler;

        private static CmdBase.QueryCallback jitterQueryHandler;
        private static CmdBase.SetCallback jitterSetHandler;

        private static CmdBase.QueryCallback phaseMoveQueryHandler;
        private static CmdBase.SetCallback phaseMoveSetHandler;

        private static CmdBase.QueryCallback jitterDebounceQueryHandler;
        private static CmdBase.SetCallback jitterDebounceSetHandler;

        private static CmdBase.QueryCallback ssbPhaseStepQueryHandler;
        private static CmdBase.SetCallback ssbPhaseStepSetHandler;

        private static CmdBase.QueryCallback ssbPhaseLimitQueryHandler;
        private static CmdBase.SetCallback ssbPhaseLimitSetHandler;

        private static CmdBase.QueryCallback provstageTimeQueryHandler;
        private static CmdBase.SetCallback provstageTimeSetHandler;

        private static CmdBase.QueryCallback eqPhaseCountQueryHandler;
        private static CmdBase.SetCallback eqPhaseCountSetHandler;

        /// <summary>
        /// midMaxPhase and midMinPhase each get only a set handler, unlike the workMaxPhase pair
        /// that follows.
        /// </summary>
        private static CmdBase.SetCallback midMaxPhaseSetHandler;

        private static CmdBase.SetCallback midMinPhaseSetHandler;

        private static CmdBase.SetCallback workMaxPhaseSetHandler;
        private static CmdBase.QueryCallback workMaxPhaseQueryHandler;

        private static CmdBase.SetCallback speedChangeTimeSetHandler;
        private static CmdBase.QueryCallback speedChangeTimeQueryHandler;

        private static CmdBase.QueryCallback configPhaseTimeoutQueryHandler;
        private static CmdBase.SetCallback configPhaseTimeoutSetHandler;

        private static CmdBase.QueryCallback customerTrainingLimitQueryHandler;
        private static CmdBase.SetCallback customerTrainingLimitSetHandler;

        /// <summary>
        /// trainingStrobe is set-only, with no query field for reading it back.
        /// </summary>
        private static CmdBase.SetCallback trainingStrobeSetHandler;

        private static CmdBase.SetCallback eqCycleCountSetHandler;
        private static CmdBase.QueryCallback eqCycleCountQueryHandler;

        private static CmdBase.QueryCallback sendRevDataLenQueryHandler;
        private static CmdBase.SetCallback sendRevDataLenSetHandler;

        /// <summary>
        /// From here the fields are no longer grouped in pairs. Three query-only handlers (output
        /// level, phase, chip speed) come first.
        /// </summary>
        private static CmdBase.QueryCallback outputLevelQueryHandler;
        private static CmdBase.QueryCallback phaseQueryHandler;
        private static CmdBase.QueryCallback chipSpeedQueryHandler;
        /// <summary>
        /// Five set-only handlers follow: openDebug, closeDebug, dispose, enable and sendMessage.
        /// </summary>
        private static CmdBase.SetCallback openDebugSetHandler;
        private static CmdBase.SetCallback closeDebugSetHandler;
        private static CmdBase.SetCallback disposeSetHandler;
        private static CmdBase.SetCallback enableSetHandler;
        private static CmdBase.SetCallback sendMessageSetHandler;
        private static CmdBase.QueryCallback kitTrainTypeQueryHandler;
        /// <summary>
        /// This is the last matched pair. Across the class, 28 commands have both handlers and 13
        /// have only one.
        /// </summary>
        private static CmdBase.SetCallback kitTrainTypeSetHandler;
    }
}
