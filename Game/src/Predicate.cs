/*
 * A parameterless test returning bool; it coexists with System's one-argument Predicate<T>.
 */
using System;

public delegate bool Predicate();
