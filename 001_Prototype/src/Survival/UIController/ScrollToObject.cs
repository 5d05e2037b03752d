/*
 * Scrolls a grid inside a scroll view so that the element at a given index comes into view.
 * MoveToObject measures the grid one frame later and converts the index to a target scrollbar
 * value, and Update then moves the scrollbar toward it at _speed per second until it arrives.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.UIController
{
    public class ScrollToObject : MonoBehaviour
    {
        [Range(1, 10), SerializeField]
        private float _speed;
        [SerializeField]
        private Scrollbar _scrollbar;
        [SerializeField]
        private RectTransform _rectView;
        [SerializeField]
        private RectTransform _rectContent;
        [SerializeField]
        private GridLayoutGroup _grid;
        private Image _selected;

        private float _linesInViewRect;
        private float _countElementInLine;
        private float _linesCount;
        private float _linesHalf;
        private int _position;
        private float _scrollposition;
        private bool _move;

        private float _oldScrollPosition;


        private void Start()
        {
            CalculateRect();
        }

        private void CalculateRect()
        {
            Vector2 fullCell = _grid.cellSize + _grid.spacing;

            // These counts are fractional, since heights and width are divided by cell size plus
            // spacing without rounding.
            _linesInViewRect = _rectView.rect.height / fullCell.y;
            _linesCount = _rectContent.rect.height / fullCell.y;
            _countElementInLine = _rectView.rect.width / fullCell.x;
        }


        public void MoveToObject(int position)
        {
            _position = position;
            StartCoroutine(Move());
        }

        private IEnumerator Move()
        {
            // Waits one frame, so the measurements below are taken on the next frame.
            yield return 0;

            _oldScrollPosition = 0;

            CalculateRect();

            // Maps the element index to its line; with 4 per line, index 11 gives 2.75, which floors
            // to 2.
            float line = Mathf.Floor(_position / _countElementInLine);

            float half = _linesInViewRect / (_linesCount * 2);

            float value = line / _linesCount;

            value = value > 0.5f ? value + (half * (value - 0.5f) * 2) : value - (half * (0.5f - value) * 2);

            Debug.Log(value);

            // Inverted, so 0.92 becomes a scrollbar value of 0.08; the scrollbar value runs
            // opposite to the line index.
            float scrollPosition = 1 - Mathf.Clamp(value, 0f, 1f);

            Debug.Log(scrollPosition);

            _scrollposition = scrollPosition;

            _move = true;
        }

        private void Update()
        {
            if (_move)
            {
                // Movement ends when the last value written equals the target.
                if (_oldScrollPosition == _scrollposition)
                {
                    _move = false;
                    return;
                }

                _scrollbar.value = Mathf.MoveTowards(_scrollbar.value, _scrollposition, _speed * Time.deltaTime);
                _oldScrollPosition = _scrollbar.value;
            }

        }

        private void SelectElement(int position)
        {
            if (_selected != null)
            {
                _selected.color = Color.white;
            }

            // position is 1-based here, so 1 selects the first child.
            Transform t = _rectContent.GetChild(position - 1);

            _selected = t.GetComponent<Image>();
            _selected.color = Color.blue;
        }
    }
}
