/*
 * Attribute that accepts a type argument, which the constructor discards without storing anything.
 */
using System;
using AOT;
using UnityEngine;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
  public MonoPInvokeCallbackAttribute(Type type) { }
}
