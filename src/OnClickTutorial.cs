/*
 * Pages a UI Text through a fixed list of tutorial messages. Start fills the list and shows the
 * first message, and the next and back handlers step forward or backward with wraparound at both
 * ends. The current position is not kept between clicks; each handler finds it by looking up the
 * text now on screen, so the Text is the only state the handlers share.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OnClickTutorial : MonoBehaviour
{
    public Text message;
    /// <summary>
    /// Recomputed from the displayed text on every click, so its value from the previous click is
    /// never used.
    /// </summary>
    private int currentIndex;
    /// <summary>
    /// Filled once in Start with twenty-eight messages; the click handlers read it and do not
    /// change it.
    /// </summary>
    private List<string> textMessages = new List<string>();
    // Start is called before the first frame update
    void Start()
    {
        // Order here is the paging order, and index 0 is the message shown first.
        textMessages.Add("Welcome to the world of PolyMorpher!");
        textMessages.Add("You have been trapped in this dungeon and need to find a way out through morphing your enviournment!");
        textMessages.Add("Before we get into that though, lets start with the basics. Use your left and right arrow keys to move. Then use the up arrow key to jump!");
        textMessages.Add("Throughout the world of PolyMorpher you will be faced with puzzles that you will need to complete to leave that part of the dungeon.");
        textMessages.Add("Each level will focus on a different Object Oriented Programming principle.");
        textMessages.Add("Inside each level there will be objects that highlight both red and green.");
        textMessages.Add("Red highlighted objects are read-only, meaning you can read the contents of some of their code, but you cannot edit it.");
        textMessages.Add("Green highlighted objects are editable, meaning you can impliment code that will effect them (this is morphing)!");
        textMessages.Add("In this room, the door is locked. To unlock it the green block must be moved ontop of the pillar in front of you.");
        textMessages.Add("Try to click on the object to edit the code. If this window is in the way you can drag it to move it out of the way. ");
        textMessages.Add("Once you've clicked the object, you will see the in game IDE that you will use to write scripts.");
        textMessages.Add("On the bottom there are two buttons, compile and reset. Reset makes the code go back to a blank script.");
        textMessages.Add("Compile will compile the code you've written, and if there are no errors it will attach it to the object.");
        textMessages.Add("Go ahead and move the object to the top of the pillar....wait you mean to tell me you don't know how to do this by memory!?");
        textMessages.Add("Do not worry, we have an ingame API for you. Click the purple button on the top right to open the ingame API.");
        textMessages.Add("On the left you will see two buttons: Full API Index and Suggested API");
        textMessages.Add("The full API index contains a list of all functions we thought helpful to give you throughout the whole game");
        textMessages.Add("The Suggested API are functions specifically for this level. Go ahead and click that now.");
        textMessages.Add("You will see one function: transformMover. Click that!");
        textMessages.Add("First you see a description of the function, then scroll down to get the code snipit. You can either type it in your IDE, or click the use sample button.");
        textMessages.Add("If you click use sample, it will insert the code at the bottom of your script. You will have to move it where you see fit.");
        textMessages.Add("Sometime you will need to do extra things to your code that are not in the sample code so please read the description carefully!!");
        textMessages.Add("Now replace 'int x' and 'int y' with numbers to try to get the block to fall onto the platform. (hint: try 7!)");
        textMessages.Add("If it did not work, then you will get an error message giving you a potential hint on where you went wrong.");
        textMessages.Add("Do not worry, you do not lose your work if you mess up. Your script will be saved to the object each time you compile.");
        textMessages.Add("After you get the block on the platform, you can move on to the next level using the door you've now unlocked.");
        textMessages.Add("If you accidently send the block flying into oblivion and cannot find it, click the reset button to reset the level.");
        textMessages.Add("Good luck on your adventures!");
        // Start must run before either click handler, or the lookups and indexing below act on an
        // empty list.
        message.text = textMessages[0];
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Advances to the message after the one on screen, returning to the first after the last.
    /// </summary>
    public void onClickNext()
    {
        // IndexOf returns the first match, so duplicate messages would always resolve to the
        // earlier copy; text not in the list gives -1, which the next step turns into 0 and so
        // shows the first message.
        currentIndex = textMessages.IndexOf(message.text);
        currentIndex++;
        // With twenty-eight messages, the last one has index 27, which steps to 28, equals Count
        // and wraps to 0.
        if (currentIndex == textMessages.Count)
        {
            currentIndex = 0;
        }
        message.text = textMessages[currentIndex];
    }

    /// <summary>
    /// Steps back to the previous message, wrapping from the first to the last.
    /// </summary>
    public void onClickBack()
    {
        // If the text on screen is not in the list, -1 steps to -2 and the check below wraps it to
        // the last message.
        currentIndex = textMessages.IndexOf(message.text);
        currentIndex--;
        if (currentIndex < 0)
        {
            // For example, from index 0 the step gives -1, which becomes 27, the final message.
            currentIndex = textMessages.Count - 1;
        }
        message.text = textMessages[currentIndex];
    }
    
}
