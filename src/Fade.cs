/*
 * Two-value direction flag: In or Out.
 */
using System;

[Serializable]
public enum Fade
{
    In,
    Out
}
