namespace VisualizationControl
{
    partial class Character
    {
        public float Width;
        public float[,] Triangles;
        /// <summary>
        /// Конструктор класса позволяет создать символ по заданной ширине и массиву треугольников
        /// </summary>
        /// <param name="width">Ширина символа</param>
        /// <param name="triangles">Трреугольники, из которых состоит символ(если их использовать как линии, получится формат задания E лабы 1)</param>
        public Character(float width, float[,] triangles)
        {
            Width = width;
            // Stores the caller's array itself, not a copy, so later edits to that array change
            // this character.
            Triangles = triangles;
        }
    }
}
