/*
 * Serves fake message threads and their messages in pages for debugging. The data is generated
 * with Bogus on the first GetThreads call and kept in static fields shared by all instances. Each
 * page result is an ArrayList of last page number, requested page and the slice of items, and
 * GetMessages and DeleteMessage rely on GetThreads having run first.
 */
using System.Collections;
using System.Collections.Generic;
using Bogus;
using UnityEngine;

public class DebugMessageThreadData
{
    private const int THREADS_OFFSET = 7;

    private const int MESSAGES_OFFSET = 10;

    private static List<ThreadDTO> m_threads;

    private static Dictionary<string, List<MessageDTO>> m_threadsMessagesDict = new Dictionary<string, List<MessageDTO>>();

    public ArrayList GetThreads(int page = 1)
    {
        if (page < 1)
        {
            page = 1;
        }
        // Unity's integer Random.Range excludes its upper bound, so 30 to 99 threads are made,
        // each with 30 to 99 messages stored under its id.
        if (m_threads == null)
        {
            m_threads = GenerateFakeThreads(Random.Range(30, 100));

            for (int i = 0; i < m_threads.Count; i++)
            {
                m_threadsMessagesDict.Add(m_threads[i].id, GenerateFakeMessages(Random.Range(30, 100)));
            }
        }

        // With 14 threads this gives 2 and with 15 it gives 3; no threads still give page 1.
        var lastPage = ((m_threads.Count - 1) / THREADS_OFFSET) + 1;

        int start = Mathf.Min((page - 1) * THREADS_OFFSET, m_threads.Count);
        // Example: 23 threads, page 4 starts at 21 and takes 23 - 21 = 2; a page past the end is
        // empty.
        int len = Mathf.Min(m_threads.Count - start, THREADS_OFFSET);
        var s = new ArrayList();
        s.Add(lastPage);
        s.Add(page);
        s.Add(m_threads.GetRange(start, len));
        return s;
    }

    /// <summary>
    /// Returns true whenever threads exist, whether or not the id matched, and false only before
    /// the first GetThreads call.
    /// </summary>
    public bool DeleteMessage(string id)
    {
        if (m_threads != null)
        {
            for (int i = 0; i < m_threads.Count; i++)
            {
                if(m_threads[i].id == id)
                {
                    m_threads.RemoveAt(i);
                }
            }

            m_threadsMessagesDict.Remove(id);

            return true;
        }
        return false;
    }
    public ArrayList GetMessages(string id, int page = 1)
    {
        if (page < 1)
        {
            page = 1;
        }
        // The indexer throws KeyNotFoundException for an id that is not present.
        List<MessageDTO> messages = m_threadsMessagesDict[id];       
        // Count / 10 + 1; for 35 messages that is 4, and page 4 starts at 30 and takes 35 % 10 = 5
        // messages.
        var lastPage = (messages.Count / MESSAGES_OFFSET) + 1;
        int start = (page - 1) * MESSAGES_OFFSET;
        int len = (start + MESSAGES_OFFSET) > messages.Count ? messages.Count % MESSAGES_OFFSET : MESSAGES_OFFSET;
        var s = new ArrayList();
        s.Add(lastPage);
        s.Add(page);
        s.Add(messages.GetRange(start, len));
        return s;
    }

    public List<MessageDTO> GenerateFakeMessages(int number = 1)
    {
        // Ids come from the Faker index, which differs for each generated item; picking from two
        // trues and one false marks about two thirds as read.
        return new Faker<MessageDTO>()
            .RuleFor(bp => bp.id, f => f.IndexFaker.ToString())
            .RuleFor(bp => bp.hasBeenRead, f => f.PickRandomParam(new[] { true, true, false }))
            .RuleFor(bp => bp.title, f => f.Lorem.Sentence(1, 0))
            .RuleFor(bp => bp.receiver, f => f.Name.FirstName())
            .RuleFor(bp => bp.sender, f => f.Name.FirstName())
            .RuleFor(bp => bp.content, f => f.Lorem.Paragraphs(1, "\n\n"))
            .RuleFor(bp => bp.receivedDate, f => f.Date.Past())
            .Generate(number);
    }

    public List<ThreadDTO> GenerateFakeThreads(int number = 1)
    {
        // Thread ids also come from the Faker index, so they differ within the list and
        // Dictionary.Add in GetThreads meets no duplicate key.
        return new Faker<ThreadDTO>()
            .RuleFor(bp => bp.id, f => f.IndexFaker.ToString())
            .RuleFor(bp => bp.hasBeenRead, f => f.PickRandomParam(new[] { true, true, false }))
            .RuleFor(bp => bp.title, f => f.Lorem.Sentence(1, 0))
            .RuleFor(bp => bp.receivedDate, f => f.Date.Past())
            .Generate(number);
    }
}
