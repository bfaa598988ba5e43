using System;

namespace Zalmetro.Common
{
    /// <summary>
    /// Позиционер со смещающейся вершиной пирамиды
    /// </summary>
    public class PyramidePositioner
    {
        // Начальная точка
        private Point3d _startPoint;
        // Размер сетки
        private float _gridSize;

        private Layer _layer;
        private int _layerIndex;

        /// <summary>
        /// Инициализация
        /// </summary>
        /// <param name="startPoint">Начальная точка относительно которой будут строится слои</param>
        /// <param name="gridSize">Размер сетки</param>
        public PyramidePositioner(Point3d startPoint, float gridSize)
        {
            _startPoint = startPoint;
            _gridSize = gridSize;

            _layer = new Layer(startPoint, 0, gridSize);
        }

        /// <summary>
        /// Получение текущей точки
        /// </summary>
        /// <returns>Текущая точка</returns>
        public Point3d GetPosition()
        { 
            // A new layer starts only after the current one has handed out all its points.
            if (_layer.IsFull)
                _layer = new Layer(_startPoint, ++_layerIndex, _gridSize);

            return _layer.GetCurrentPoint();
        }

        private class Layer
        {
            private int _elementCount;
            private int _currentElement;
            private float _gridSize;

            private Point3d _currentPoint;

            public bool IsFull 
            {
                get { return _elementCount == _currentElement; }
            }


            public Layer(Point3d startPoint, int layerIndex, float gridSize)
            {
                _gridSize = gridSize;
                // показывает какой ряд слоя заполняется
                var odd = 1 - layerIndex % 2;
                // показывает какому рядов относится к более высокому слою 
                var layerIndexer = (int)Math.Ceiling(layerIndex / 2f);
                // Row length alternates between odd and even: layer 0 has 1, layer 1 has 2, layer
                // 2 has 3, layer 3 has 4, so each layer is one longer than the previous.
                _elementCount = 2 * layerIndexer + odd;

                // Each row starts at its lowest Y and is shifted half a grid step along X per
                // layer. With grid 1, layer 1 spans Y -0.5..0.5 and layer 2 spans Y -1..1 at X -1.
                _currentPoint = new Point3d(
                    startPoint.X - layerIndex * gridSize / 2,
                    startPoint.Y - (odd == 0 ? (-0.5 * gridSize) : 0) - gridSize * layerIndexer,
                    startPoint.Z);
            }

            public Point3d GetCurrentPoint()
            {
                // The first call returns the starting point unchanged, and every later call moves
                // one grid step up Y.
                if(_currentElement > 0)
                    _currentPoint.Y += _gridSize;

                _currentElement++;

                return new Point3d(_currentPoint.X, _currentPoint.Y, _currentPoint.Z);
            }


        }
    }
}
