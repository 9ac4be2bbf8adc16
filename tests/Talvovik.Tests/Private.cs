/*
 * Reflection helpers that get, set and invoke instance members by name whatever their access. A
 * misspelled name gives a null lookup and a NullReferenceException. The assembly attribute
 * serializes tests, one of which changes the process-wide current directory.
 */
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Talvovik.Tests {
  /// <summary>Reaches the private fields and handlers that the forms wire up themselves.</summary>
  static class Private {
    const BindingFlags FLAGS = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    public static object Get(object target, string field) {
      return target.GetType().GetField(field, FLAGS).GetValue(target);
    }

    public static void Set(object target, string field, object value) {
      target.GetType().GetField(field, FLAGS).SetValue(target, value);
    }

    public static void Call(object target, string method, params object[] args) {
      target.GetType().GetMethod(method, FLAGS).Invoke(target, args);
    }
  }
}
