/*
 * Creates a fresh empty GameObject at the scene root and attaches the BuffController subclass
 * chosen by buffType, returning that component. The components' Start methods, which Unity runs
 * later, read fields such as buffSpec, param, targetCtrl and origCtrl, so the caller has to fill
 * them in after this call.
 */
using UnityEngine;

public class BuffFactory : MonoBehaviour
{

    /// <summary>
    /// Each call makes a new GameObject, so two calls with the same type give two independent
    /// buffs; ownership of the object passes to the caller.
    /// </summary>
    public static BuffController GetBuffController(int buffType)
    {
        var go = new GameObject ();
        BuffController retCtrl;
        switch (buffType) {
        // Each case maps one BuffType constant to exactly one component type; cases cannot share a
        // label, so each type gets exactly one component.
        case BuffType.TYPE_DIZZINESS:
            retCtrl = go.AddComponent<BuffDizzinessController> ();
            break;
        case BuffType.TYPE_HPVALUE:
            retCtrl = go.AddComponent<BuffHpValueController> ();
            break;
        case BuffType.TYPE_RECOVERY:
            retCtrl = go.AddComponent<BuffRecoveryController> ();
            break;
        case BuffType.TYPE_SHARE:
            retCtrl = go.AddComponent<BuffShareController> ();
            break;
        case BuffType.TYPE_PROEPRTYVALUE:
            retCtrl = go.AddComponent<BuffPropertyValueController> ();
            break;
        case BuffType.TYPE_PROPERTYRATE:
            retCtrl = go.AddComponent<BuffPropertyPercentController> ();
            break;
        case BuffType.TYPE_DAMAGE_BY_STRENGTH:
            retCtrl = go.AddComponent<BuffDamageByStrengthController> ();
            break;
        case BuffType.TYPE_SUM_DAMAGE_SHIELD:
            retCtrl = go.AddComponent<BuffSumDamageShieldController> ();
            break;
        case BuffType.TYPE_INVINCIBLE:
            retCtrl = go.AddComponent<BuffInvincibleController> ();
            break;
        case BuffType.TYPE_CHANGE_ATTACKSPEED:
            retCtrl = go.AddComponent<BuffChanageAttackSpeedController> ();
            break;
        case BuffType.TYPE_ELEMENT:
            retCtrl = go.AddComponent<BuffChangeElementDamageController> ();
            break;
        case BuffType.TYPE_ADDITION_MAP_PROPERTY:
            retCtrl = go.AddComponent<BuffExtendPropertyPercentByPVEController> ();
            break;
        case BuffType.TYPE_BATTLE_PROPERTYVALUE:
            retCtrl = go.AddComponent<BuffBattlePropertyValueByPVEController> ();
            break;
        case BuffType.TYPE_ADD_BUBBLE_RATE:
            retCtrl = go.AddComponent<BuffBubbleRateController> ();
            break;
        case BuffType.TYPE_SPECIFIC_DEFENSE:
            // Specific defense is handled by BuffAvoidDamageController, which cancels hero damage
            // by job and attack type.
            retCtrl = go.AddComponent<BuffAvoidDamageController> ();
            break;
        case BuffType.TYPE_DAMAGE_AND_HURT:
            // TYPE_DAMAGE_AND_HURT maps to BuffStrengthValueByHPController, whose name does not
            // match the constant.
            retCtrl = go.AddComponent<BuffStrengthValueByHPController> ();
            break;
        case BuffType.TYPE_LIMIT_TIME:
            retCtrl = go.AddComponent<BuffLimitTimeController> ();
            break;
        case BuffType.TYPE_ADD_WITH_ALIVE:
            retCtrl = go.AddComponent<BuffWithAliveController> ();
            break;
        case BuffType.TYPE_SILENCE:
            retCtrl = go.AddComponent<BuffSilenceController> ();
            break;
        case BuffType.TYPE_EXCHANGE_ATTRIBUTE:
            retCtrl = go.AddComponent<BuffExchangeAttributeController> ();
            break;
        case BuffType.TYPE_NOT_BACK_BLOOD:
            retCtrl = go.AddComponent<BuffNotBackBloodController> ();
            break;
		case BuffType.TYPE_ADD_WITH_BOSSTYPE:
			retCtrl = go.AddComponent<BuffWithBossAttToRecoveryHpController> ();
			break;
        case BuffType.TYPE_REMOVE_BUFF:
            // TYPE_REMOVE_BUFF and TYPE_DEBUFF_DOUBLE_HIT break on the same line but behave like
            // the other cases.
            retCtrl = go.AddComponent<BuffRemoveController>();break;
        case BuffType.TYPE_DEBUFF_DOUBLE_HIT:
            retCtrl = go.AddComponent<BuffDeBuffDoubleHitController>();break;
        // Any unknown type falls back to a plain BuffController, so a caller never gets null for
        // an unmapped type.
        default:
            retCtrl = go.AddComponent<BuffController> ();
            break;
        }
        return retCtrl;
    }
}
