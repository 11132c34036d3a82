/*
 * Checks the HelloConsole sample classes. It runs the program's entry point and compares the
 * printed lines. It covers the door-count range checks of the car class and the factory's static
 * counter. It also covers the Fibonacci indexer and sequence, the numeric string sorter, the
 * linked node collection, team addition and two extension methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HelloConsole;
using Xunit;

namespace Tests
{
    public class HelloConsoleTests
    {
        [Fact]
        public void StartPrintsBothUserListsInOrder()
        {
            string sOut = TestSupport.CaptureOut(() =>
                typeof(CAuto).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));
            Assert.Equal(new[] { "Tom", "Mary", "Smith", "John", "Jack", "Jerry" },
                sOut.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void AutoDoorCountAcceptsZeroToFiveAndKeepsValueOnError()
        {
            CAuto auto = new CAuto();
            // A new car has 4 doors.
            Assert.Equal(4, auto.DoorCount);
            auto.DoorCount = 0;
            auto.DoorCount = 5;
            Assert.Throws<Exception>(() => auto.DoorCount = 6);
            Assert.Throws<Exception>(() => auto.DoorCount = -1);
            // 0 and 5 are accepted, while 6 and -1 throw a plain Exception. The failed sets leave
            // the last good value, 5, in place.
            Assert.Equal(5, auto.DoorCount);
            Assert.Throws<Exception>(() => new CAuto(6));
        }

        [Fact]
        public void AutoFactoryCountsEveryCarEvenARejectedOne()
        {
            // Counter is static and shared with other tests, so the test records it after one call
            // and checks only the difference.
            CAutoFactory.CreateCar();
            int iBefore = CAutoFactory.Counter;
            Assert.Equal(2, CAutoFactory.CreateCar(2).DoorCount);
            Assert.Throws<Exception>(() => CAutoFactory.CreateCar(6));
            // Counter rises by 2, covering the car with 2 doors and the rejected car with 6, so
            // the count goes up even when creation throws.
            Assert.Equal(iBefore + 2, CAutoFactory.Counter);
        }

        [Fact]
        public void FibonacciIndexStartsAtOneAndSequenceMatches()
        {
            CFibonacciSequence fib = new CFibonacciSequence();
            // Index 0 gives 0, and fib[n] from 1 on is the nth Fibonacci number, so fib[10] is 55.
            Assert.Equal(new[] { 0, 1, 1, 2, 5, 55 }, new[] { fib[0], fib[1], fib[2], fib[3], fib[5], fib[10] });
            // GetSequence(n) returns the first n numbers starting from fib[1], and 0 gives an
            // empty array.
            Assert.Equal(new[] { 1, 1, 2, 3, 5 }, fib.GetSequence(5));
            Assert.Equal(new[] { 1 }, fib.GetSequence(1));
            Assert.Empty(fib.GetSequence(0));
        }

        [Fact]
        public void NumericStringComparerSortsNumbersByValueAndNullFirst()
        {
            object[] arr = { "10", "b", null, "9", "a" };
            Array.Sort(arr, new CNumericStringComparer());
            // null sorts first, numeric strings sort by value so that 9 comes before 10, and other
            // strings follow in text order.
            Assert.Equal(new object[] { null, "9", "10", "a", "b" }, arr);
            Assert.Equal(0, new CNumericStringComparer().Compare(null, null));
        }

        [Fact]
        public void NodeCollectionEnumeratesAddedNodesWithoutHead()
        {
            CNodeCollection nodes = new CNodeCollection();
            CNode first = new CNode("a");
            nodes.Add(first);
            nodes.Add(new CNode("b"));
            nodes.Add(new CNode("c"));
            // Enumeration yields the added nodes in order without any head node.
            Assert.Equal(new[] { "a", "b", "c" }, nodes.Select(n => n.Name));
            // Adding nodes links them both ways, so first.NextItem is b and b's PreviousItem is
            // first again.
            Assert.Equal("b", first.NextItem.Name);
            Assert.Equal("a", first.NextItem.PreviousItem.Name);

            IEnumerator<CNode> en = nodes.GetEnumerator();
            while (en.MoveNext()) { }
            // After the enumerator has run to the end, Reset makes it start again from the first
            // node, a.
            en.Reset();
            Assert.True(en.MoveNext());
            Assert.Equal("a", en.Current.Name);
        }

        [Fact]
        public void TeamAdditionJoinsPeopleInOrder()
        {
            CTeam t1 = new CTeam();
            t1.People.Add(new CPerson("Tom"));
            CTeam t2 = new CTeam();
            t2.People.Add(new CPerson("Mary", ESex.Female));
            t2.People.Add(new CPerson("John", ESex.Male));
            // The + operator puts the left team's people first. CTeam.Add(t2, t1) puts Mary and
            // John ahead of Tom.
            Assert.Equal(new[] { "Tom", "Mary", "John" }, (t1 + t2).People.Select(p => p.Name));
            Assert.Equal(new[] { "Mary", "John", "Tom" }, CTeam.Add(t2, t1).People.Select(p => p.Name));
            // t1 still has one person, so addition builds a new team instead of changing its
            // operands.
            Assert.Single(t1.People);
        }

        [Fact]
        public void ExtensionsCountDigitsAndAdd()
        {
            // GetNumberCount counts digit characters: "a1b23" has 1, 2 and 3. An empty string
            // gives 0.
            Assert.Equal(3, "a1b23".GetNumberCount());
            Assert.Equal(0, "".GetNumberCount());
            Assert.Equal(8, 5.Add(3));
        }
    }
}
