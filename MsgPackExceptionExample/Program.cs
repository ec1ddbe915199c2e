/*
 * Constructs a MsgPackSerializer between two console messages, then waits for input before
 * exiting.
 */
using System;
using MsgPackLogic;

namespace MsgPackExceptionExample
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Calling Constructor");
            // The instance is discarded; only the constructor runs.
            new MsgPackSerializer();
            Console.WriteLine("Serializers created");
            Console.ReadLine();
        }
    }
}
