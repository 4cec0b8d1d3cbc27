/// <summary>
/// Average of the last `size` values added (a ring buffer); 0 before the first value.
/// </summary>
public class AverageFloat
{
    private float[] m_values;
    private int m_next;
    private int m_count;

    public float average { get; private set; }

    public AverageFloat(int size)
    {
        m_values = new float[size];
    }

    public void AddData(float value)
    {
        m_values[m_next] = value;
        m_next = (m_next + 1) % m_values.Length;
        if (m_count < m_values.Length) m_count++;

        float sum = 0f;
        for (int i = 0; i < m_count; i++) sum += m_values[i];
        average = sum / m_count;
    }
}
