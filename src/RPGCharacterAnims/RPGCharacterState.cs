/*
 * Enumerates a character's movement modes: default, blocking, strafing, climbing and swimming.
 */
using UnityEngine;

namespace RPGCharacterAnims
{
    public enum RPGCharacterState
    {
        DEFAULT,
        BLOCKING,
        STRAFING,
        CLIMBING,
        SWIMMING
    }
}
