/*
 * Declares the class MathEx, which has no members.
 */
using UnityEngine;

public class MathEx 
{
};
