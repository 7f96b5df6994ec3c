/*
 * Keeps five on/off flags for patient, reagent, QC reagent, operator and comment data, starting
 * all off and changed only through device configuration entries.
 */
using Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.StateMachine;

internal class Lis2A2ConfigState
{
    /// <summary>
    /// Instances come only from Default, a fresh all-off state on every read, so Update changes
    /// only the protocol instance that holds it.
    /// </summary>
    private Lis2A2ConfigState(bool patientsEnabled,
        bool reagentsEnabled,
        bool qCReagentsEnabled,
        bool operatorsEnabled,
        bool commentsEnabled)
    {
        PatientsEnabled = patientsEnabled;
        ReagentsEnabled = reagentsEnabled;
        QCReagentsEnabled = qCReagentsEnabled;
        OperatorsEnabled = operatorsEnabled;
        CommentsEnabled = commentsEnabled;
    }

    public static Lis2A2ConfigState Default => new(patientsEnabled: false, reagentsEnabled: false, qCReagentsEnabled: false, operatorsEnabled: false, commentsEnabled: false);
    
    public bool PatientsEnabled { get; private set; }
    public bool ReagentsEnabled { get; private set; }
    public bool QCReagentsEnabled { get; private set; }
    public bool OperatorsEnabled { get; private set; }
    public bool CommentsEnabled { get; private set; }
    
    /// <summary>
    /// Returns unchanged when NeedUpdate is false; each key maps to one flag, and a missing key
    /// leaves that flag as it was, so a partial configuration touches only the flags it names.
    /// </summary>
    public void Update(DeviceConfiguration config)
    {
        if (!config.NeedUpdate)
            return;

        if (config.Configs.TryGetValue("Pid_Enabled", out var pidEnabled))
        {
            // Any value other than "0" enables the flag, so "1" and "2" both give true.
            PatientsEnabled = pidEnabled != "0";
        }

        if (config.Configs.TryGetValue("Qc_Enabled", out var qcEnabled))
        {
            QCReagentsEnabled = qcEnabled != "0";
        }

        if (config.Configs.TryGetValue("Cuv_Enabled", out var cuvEnabled))
        {
            // Cuv_Enabled is the key that drives ReagentsEnabled.
            ReagentsEnabled = cuvEnabled != "0";
        }

        if (config.Configs.TryGetValue("Opr_Enabled", out var oprEnabled))
        {
            OperatorsEnabled = oprEnabled != "0";
        }

        if (config.Configs.TryGetValue("Cmt_Enabled", out var cmtEnabled))
        {
            CommentsEnabled = cmtEnabled != "0";
        }

    }
}
