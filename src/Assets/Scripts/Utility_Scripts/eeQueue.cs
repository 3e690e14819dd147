using System.Collections.Generic;

public class eeQueue<T> : Queue<T>
{
}
