/*
 * Serializable record of one racer's data: start slot, object references, placement and power
 * values, flags, and paired bool/float fields for nitro and five numbered bonuses.
 */
using System;
using UnityEngine;

[Serializable]
public class Concurrents
{
    public int numerodepart;

    public float positionxlap;

    public string mode;

    public GameObject positiondepart;

    public GameObject objetvoiture;

    public int place;

    public int carpower;

    public int flags;

    public bool donitro;

    public float timenitro;

    public bool dobonus1;

    public float timebonus1;

    public bool dobonus2;

    public float timebonus2;

    public bool dobonus3;

    public float timebonus3;

    public bool dobonus4;

    public float timebonus4;

    public bool lanceurgravity;

    public bool dobonus5;

    public float timebonus5;
}
