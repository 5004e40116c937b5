/*
 * Binary min-heap of TrafficLineGroup ordered by AStarCost, kept in a List but addressed with
 * 1-based node numbers: node i lives at heap[i-1] and its children are 2i and 2i+1. heap[0]
 * therefore always holds the lowest cost. Insert sifts a new item up, RemoveRoot replaces the root
 * with the last item and sifts it down, and BuildHeap orders an unsorted starting set.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ParkingGame.Traffic_v2
{
    public class PriorityQueue
    {
        public List<TrafficLineGroup> heap = new List<TrafficLineGroup>();

        public PriorityQueue(List<TrafficLineGroup> startingSet)
        {
            if (startingSet != null)
            {
                heap.AddRange(startingSet);
                BuildHeap();
            }

        }
        public PriorityQueue()
        {

        }

        public void Clear()
        {
            heap.Clear();
        }

        /// <summary>
        /// a is a 1-based node number. Costs [5,2,3] with Heapify(1): child 2 has 2 &lt; 5, so they
        /// swap to [2,5,3] and the call recurses on node 2.
        /// </summary>
        public void Heapify(int a)
        {
            int smallest = a;
            if (2 * a <= heap.Count)
            {
                if (heap[(2 * a) - 1].AStarCost < heap[smallest - 1].AStarCost)
                {
                    smallest = 2 * a;
                }
            }
            if (2 * a + 1 <= heap.Count)
            {
                if (heap[2 * a + 1 - 1].AStarCost < heap[smallest - 1].AStarCost)
                {
                    smallest = 2 * a + 1;
                }
            }
            if (smallest != a)
            {
                TrafficLineGroup big = heap[a - 1];
                heap[a - 1] = heap[smallest - 1];
                heap[smallest - 1] = big;
                Heapify(smallest);
            }
        }

        public void BuildHeap()
        {
            // Sifts every node, Count down to 1 (1-based), so the root holds the minimum.
            for (int i = heap.Count; i > 0; i--)
            {
                Heapify(i);
            }
        }

        public void Insert(TrafficLineGroup element)
        {
            heap.Add(element);
            int i = heap.Count;
            // The parent of node i is i/2 with integer division, so node 5 (heap[4]) compares with
            // node 2 (heap[1]) and moves up while it is cheaper.
            while (i > 1 && heap[i - 1].AStarCost < heap[(i / 2) - 1].AStarCost)
            {
                TrafficLineGroup big = heap[i - 1];
                heap[i - 1] = heap[(i / 2) - 1];
                heap[(i / 2) - 1] = big;
                i = i / 2;
            }
        }

        public TrafficLineGroup RemoveRoot()
        {
            // An empty heap throws here, because List indexing fails on index 0.
            TrafficLineGroup res = heap[0];
            // Removing index 0 shifts every element left; moving the last element to the front
            // below puts the rest back in their 1-based parent/child places.
            heap.RemoveAt(0);
            // With one or zero items left there is nothing to reorder.
            if (heap.Count > 1)
            {
                heap.Insert(0, heap[heap.Count - 1]);
                heap.RemoveAt(heap.Count - 1);
                Heapify(1);
            }

            return res;
        }

        /// <summary>
        /// Debug output: logs every cost, then whether the root equals the smallest cost found,
        /// which checks the heap order at the root.
        /// </summary>
        public void PrintHeap()
        {
            if (heap.Count == 0)
            {
                return;
            }

            float best = 10000000000;
            string txt = string.Empty;
            for (int i = 0; i < heap.Count; i++)
            {
                txt += heap[i].AStarCost + " ; ";
                if (best > heap[i].AStarCost)
                {
                    best = heap[i].AStarCost;
                }
            }
            Debug.Log(txt);
            Debug.Log((best == heap[0].AStarCost) + "    " + best);
        }
    }
}
