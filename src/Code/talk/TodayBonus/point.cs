//two ints: a cell (word, letter) of the grid, or a (year, month) of the calendar, compared year first
public struct point
{
    public int x;
    public int y;

    public point(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    public static bool operator <(point a, point b)
    {
        return a.x < b.x || (a.x == b.x && a.y < b.y);
    }

    public static bool operator >(point a, point b)
    {
        return b < a;
    }

    public static bool operator ==(point a, point b)
    {
        return a.x == b.x && a.y == b.y;
    }

    public static bool operator !=(point a, point b)
    {
        return !(a == b);
    }

    public override bool Equals(object obj)
    {
        return obj is point && this == (point)obj;
    }

    public override int GetHashCode()
    {
        return x * 100 + y;
    }
}
