/*
 * Declares two disposable contracts: a reader that returns reference-typed values and a writer
 * that accepts values of any type.
 */
using System;

namespace DeepL.Utilities.InterProcessCommunication
{
    public interface IIpcReader : IDisposable
    {
        T Read<T>() where T : class;
    }

    public interface IIpcWriter : IDisposable
    {
        void Write<T>(T value);
    }
}
