/*
 * Provides static helpers: file and directory existence checks that return a bool and can log an
 * error, extensions that join a sequence's elements into one string, and a negated filter for
 * UniRx observables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System.IO;
using UniRx;

namespace PeldaFen
{
    public static class FileAndEnumerableExtensions
    {
        public static bool FileExistsOrLog(string filepath, bool logErrorIfNotExist = true)
        {
            if (File.Exists(filepath)) return true;

            if (logErrorIfNotExist)
            {
                Debug.LogError("File doesn't exist!\n" + filepath);
            }

            return false;
        }

        public static bool DirectoryExistsOrLog(string filepath, bool logErrorIfNotExist = true)
        {
            if (Directory.Exists(filepath)) return true;

            if (logErrorIfNotExist)
            {
                Debug.LogError("Path doesn't exist!\n" + filepath);
            }

            return false;
        }

        public static string JoinAsString<T>(this IEnumerable<T> enumeration)
        {
            // Builds the result by repeated string addition with no separator. An empty sequence
            // gives an empty string, and a null element throws because ToString is called on it.
            return enumeration.Aggregate(string.Empty, (s, o) => s + o.ToString());
        }

        public static string JoinAsString<T>(this IEnumerable<T> enumeration, char seperator)
        {
            return enumeration.JoinAsString(seperator.ToString());
        }

        public static string JoinAsString<T>(this IEnumerable<T> enumeration, string seperator)
        {
            // Each element is converted with ToString before joining, so a null element throws
            // here as well.
            return string.Join(seperator, enumeration.Select(o => o.ToString()).ToArray());
        }

        public static UniRx.IObservable<T> WhereNot<T>(this UniRx.IObservable<T> source, Func<T, bool> predicate)
        {
            // Passes on only the items for which predicate returns false.
            return source.Where(o => !predicate(o));
        }
    }
}
