/*
 * Implements a textured button driven by the mouse. Update must run each frame to poll the left
 * button, move TouchState between Up and Down, and fire OnClick on a release inside the area. Draw
 * renders the texture, dimmed while pressed. Position is where the button draws, and TouchArea is
 * that rect scaled by GameSettings.ScreenScale for hit tests.
 */
using UnityEngine;

public class GUIButton
{
    public Color MaskColor;
    public TouchState TouchState;
    public Texture Texture;
    public Rect Position;

    public Rect TouchArea;
    public bool Enabled = true;
    public bool Visible = true;

    private bool isClick = false;
    public System.EventHandler OnClick;

    public GUIButton(Rect position, Texture texture)
    {
        Position = position;
        Texture = texture;

        // TouchArea is computed only once, so later changes to Position or ScreenScale leave the
        // hit area as it was; for example, x of 100 at scale 1.5 starts the hit area at 150.
        this.TouchArea = new Rect(Position.x * GameSettings.ScreenScale.x, position.y * GameSettings.ScreenScale.y, position.width * GameSettings.ScreenScale.x, position.height * GameSettings.ScreenScale.y);
    }

    public GUIButton(Rect position, Texture texture, System.EventHandler onClick)
        : this(position, texture)
    {
        OnClick = onClick;
    }

    public void Update()
    {
        if (Enabled)
        {
            // Input.mousePosition counts y up from the bottom while Rect counts down from the top,
            // so at a screen height of 800, a mouse y of 700 becomes 100.
            Vector2 MousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            // A press starts only when the button goes down inside the area; dragging in while the
            // button is already held does nothing.
            if (Input.GetMouseButton(0) && TouchArea.Contains(MousePos) && (isClick || Input.GetMouseButtonDown(0)))
            {
                TouchState = TouchState.Down;
                isClick = true;
            }

            if (Input.GetMouseButtonUp(0) && isClick)
            {
                TouchState = TouchState.Up;
                isClick = false;
                if (TouchArea.Contains(MousePos) && OnClick != null)
                    OnClick(this, null);
            }

            if (!TouchArea.Contains(MousePos))
            {
                TouchState = TouchState.Up;
                isClick = false;
            }
        }
    }

    public void Draw()
    {
        if (Visible)
        {
            switch (TouchState)
            {
                case TouchState.Up:
                    {
                        GUI.DrawTexture(Position, Texture);
                        break;
                    }

                case TouchState.Down:
                    {
                        Graphics.DrawTexture(Position, Texture, new Rect(0, 0, 1, 1), 0, 0, 0, 0, new Color(0.5f, 0.5f, 0.5f, 0.3f));
                        break;
                    }
            }
        }
    }
}
