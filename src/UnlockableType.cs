/*
 * Lists six unlockable categories: Score, Credit, Advert, Time, Streak and DaysPlayed.
 */
using UnityEngine;
public enum UnlockableType
{
    Score, Credit, Advert, Time, Streak,DaysPlayed

}
