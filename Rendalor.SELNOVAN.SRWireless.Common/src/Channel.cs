using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    // Individual channels are decomposed into separate Enumeration lists so that we can create a userfriendly drop down list. 
    // The user friendly list contains sections for the different Wireless standards.

    #region Basic Channel Enumeration - Used for Wifi Basic Channel 
    public enum ChannelB
    {
        /// <summary>
        /// ch = 1, frq = 2412
        /// </summary>
        [ReNaming(DisplayedText="1 (2412 MHz)")] Channel1=0 ,
        /// <summary>
        /// ch = 2, frq = 2417
        /// </summary>
        [ReNaming(DisplayedText = "2 (2417 MHz)")] Channel2,
        /// <summary>
        /// ch = 3, frq = 2422
        /// </summary>
        [ReNaming(DisplayedText = "3 (2422 MHz)")] Channel3,
        /// <summary>
        /// ch = 4, frq = 2427
        /// </summary>
        [ReNaming(DisplayedText = "4 (2427 MHz)")] Channel4,
        /// <summary>
        /// ch = 5, frq = 2432
        /// </summary>
        [ReNaming(DisplayedText = "5 (2432 MHz)")] Channel5,
        /// <summary>
        /// ch = 6, frq = 2437
        /// </summary>
        [ReNaming(DisplayedText = "6 (2437 MHz)")] Channel6,
        /// <summary>
        /// ch = 7, frq = 2442
        /// </summary>
        [ReNaming(DisplayedText = "7 (2442 MHz)")] Channel7,
        /// <summary>
        /// ch = 8, frq = 2447
        /// </summary>
        [ReNaming(DisplayedText = "8 (2447 MHz)")] Channel8,
        /// <summary>
        /// ch = 9, frq = 2452
        /// </summary>
        [ReNaming(DisplayedText = "9 (2452 MHz)")] Channel9,
        /// <summary>
        /// ch = 10, frq = 2457
        /// </summary>
        [ReNaming(DisplayedText = "10 (2457 MHz)")] Channel10,
        /// <summary>
        /// ch = 11, frq = 2462
        /// </summary>
        [ReNaming(DisplayedText = "11 (2462 MHz)")] Channel11,
        /// <summary>
        /// ch = 12, frq = 2467
        /// </summary>
        [ReNaming(DisplayedText = "12 (2467 MHz)")] Channel12,
        /// <summary>
        /// ch = 13, frq = 2472
        /// </summary>
        [ReNaming(DisplayedText = "13 (2472 MHz)")] Channel13,
        /// <summary>
        /// ch = 14, frq = 2484
        /// </summary>
        [ReNaming(DisplayedText = "14 (2484 MHz)")] Channel14,
        /// <summary>
        /// Not Available
        /// </summary>
        [ReNaming(DisplayedText = "Not Available")] NA
    }
    #endregion

    #region Bluetooth Channel Enumeration
    /// <summary>
    /// Bluetooth channels are 1 MHz apart starting at 2402 MHz, giving frequency = 2402 + channel.
    /// Channel 39 gives 2441 MHz, and the top channel 78 gives 2480 MHz. Unlike the Wi-Fi lists,
    /// the first member is Channel0 = 0 and the members are sequential. This makes each member's
    /// value equal to its channel number, so Channel78 is 78. NA follows with value 79. Adding a
    /// member anywhere but after NA would break that equality.
    /// </summary>
    public enum ChannelBT
    {
        /// <summary>
        /// ch = 0, frq = 2402
        /// </summary>
        [ReNaming(DisplayedText="0 (2402 MHz)")] Channel0=0 ,
        /// <summary>
        /// ch = 1, frq = 2403
        /// </summary>
        [ReNaming(DisplayedText="1 (2403 MHz)")] Channel1 ,
        /// <summary>
        /// ch = 2, frq = 2404
        /// </summary>
        [ReNaming(DisplayedText="2 (2404 MHz)")] Channel2 ,
        /// <summary>
        /// ch = 3, frq = 2405
        /// </summary>
        [ReNaming(DisplayedText="3 (2405 MHz)")] Channel3 ,
        /// <summary>
        /// ch = 4, frq = 2406
        /// </summary>
        [ReNaming(DisplayedText="4 (2406 MHz)")] Channel4 ,
        /// <summary>
        /// ch = 5, frq = 2407
        /// </summary>
        [ReNaming(DisplayedText="5 (2407 MHz)")] Channel5 ,
        /// <summary>
        /// ch = 6, frq = 2408
        /// </summary>
        [ReNaming(DisplayedText="6 (2408 MHz)")] Channel6 ,
        /// <summary>
        /// ch = 7, frq = 2409
        /// </summary>
        [ReNaming(DisplayedText="7 (2409 MHz)")] Channel7 ,
        /// <summary>
        /// ch = 8, frq = 2410
        /// </summary>
        [ReNaming(DisplayedText="8 (2410 MHz)")] Channel8 ,
        /// <summary>
        /// ch = 9, frq = 2411
        /// </summary>
        [ReNaming(DisplayedText="9 (2411 MHz)")] Channel9,
        /// <summary>
        /// ch = 10, frq = 2412
        /// </summary>
        [ReNaming(DisplayedText="10 (2412 MHz)")] Channel10 ,
        /// <summary>
        /// ch = 11, frq = 2413
        /// </summary>
        [ReNaming(DisplayedText="11 (2413 MHz)")] Channel11 ,
        /// <summary>
        /// ch = 12, frq = 2414
        /// </summary>
        [ReNaming(DisplayedText="12 (2414 MHz)")] Channel12 ,
        /// <summary>
        /// ch = 13, frq = 2415
        /// </summary>
        [ReNaming(DisplayedText="13 (2415 MHz)")] Channel13 ,
        /// <summary>
        /// ch = 14, frq = 2416
        /// </summary>
        [ReNaming(DisplayedText="14 (2416 MHz)")] Channel14 ,
        /// <summary>
        /// ch = 15, frq = 2417
        /// </summary>
        [ReNaming(DisplayedText="15 (2417 MHz)")] Channel15 ,
        /// <summary>
        /// ch = 16, frq = 2418
        /// </summary>
        [ReNaming(DisplayedText="16 (2418 MHz)")] Channel16,
        /// <summary>
        /// ch = 17, frq = 2419
        /// </summary>
        [ReNaming(DisplayedText="17 (2419 MHz)")] Channel17 ,
        /// <summary>
        /// ch = 18, frq = 2420
        /// </summary>
        [ReNaming(DisplayedText="18 (2420 MHz)")] Channel18 ,
        /// <summary>
        /// ch = 19, frq = 2421
        /// </summary>
        [ReNaming(DisplayedText="19 (2421 MHz)")] Channel19 ,
        /// <summary>
        /// ch = 20, frq = 2422
        /// </summary>
        [ReNaming(DisplayedText="20 (2422 MHz)")] Channel20 ,    
        /// <summary>
        /// ch = 21, frq = 2423
        /// </summary>
        [ReNaming(DisplayedText="21 (2423 MHz)")] Channel21 ,
        /// <summary>
        /// ch = 22, frq = 2424
        /// </summary>
        [ReNaming(DisplayedText="22 (2424 MHz)")] Channel22 ,
        /// <summary>
        /// ch = 23, frq = 2425
        /// </summary>
        [ReNaming(DisplayedText="23 (2425 MHz)")] Channel23 ,
        /// <summary>
        /// ch = 24, frq = 2426
        /// </summary>
        [ReNaming(DisplayedText="24 (2426 MHz)")] Channel24 ,
        /// <summary>
        /// ch = 25, frq = 2427
        /// </summary>
        [ReNaming(DisplayedText="25 (2427 MHz)")] Channel25 ,
        /// <summary>
        /// ch = 26, frq = 2428
        /// </summary>
        [ReNaming(DisplayedText="26 (2428 MHz)")] Channel26 ,
        /// <summary>
        /// ch = 27, frq = 2429
        /// </summary>
        [ReNaming(DisplayedText="27 (2429 MHz)")] Channel27 ,
        /// <summary>
        /// ch = 28, frq = 2430
        /// </summary>
        [ReNaming(DisplayedText="28 (2430 MHz)")] Channel28 ,
        /// <summary>
        /// ch = 29, frq = 2431
        /// </summary>
        [ReNaming(DisplayedText="29 (2431 MHz)")] Channel29 ,
        /// <summary>
        /// ch = 30, frq = 2432
        /// </summary>
        [ReNaming(DisplayedText="30 (2432 MHz)")] Channel30 ,
        /// <summary>
        /// ch = 31, frq = 2433
        /// </summary>
        [ReNaming(DisplayedText="31 (2433 MHz)")] Channel31 ,
        /// <summary>
        /// ch = 32, frq = 2434
        /// </summary>
        [ReNaming(DisplayedText="32 (2434 MHz)")] Channel32 ,
        /// <summary>
        /// ch = 33, frq = 2435
        /// </summary>
        [ReNaming(DisplayedText="33 (2435 MHz)")] Channel33 ,
        /// <summary>
        /// ch = 34, frq = 2436
        /// </summary>
        [ReNaming(DisplayedText="34 (2436 MHz)")] Channel34 ,
        /// <summary>
        /// ch = 35, frq = 2437
        /// </summary>
        [ReNaming(DisplayedText="35 (2437 MHz)")] Channel35 ,
        /// <summary>
        /// ch = 36, frq = 2438
        /// </summary>
        [ReNaming(DisplayedText="36 (2438 MHz)")] Channel36 ,
        /// <summary>
        /// ch = 37, frq = 2439
        /// </summary>
        [ReNaming(DisplayedText="37 (2439 MHz)")] Channel37 ,
        /// <summary>
        /// ch = 38, frq = 2440
        /// </summary>
        [ReNaming(DisplayedText="38 (2440 MHz)")] Channel38 ,
        /// <summary>
        /// ch = 39, frq = 2441
        /// </summary>
        [ReNaming(DisplayedText="39 (2441 MHz)")] Channel39 ,
        /// <summary>
        /// ch = 40, frq = 2442
        /// </summary>
        [ReNaming(DisplayedText="40 (2442 MHz)")] Channel40 ,
        /// <summary>
        /// ch = 41, frq = 2443
        /// </summary>
        [ReNaming(DisplayedText="41 (2443 MHz)")] Channel41 ,
        /// <summary>
        /// ch = 42, frq = 2444
        /// </summary>
        [ReNaming(DisplayedText="42 (2444 MHz)")] Channel42 ,
        /// <summary>
        /// ch = 43, frq = 2445
        /// </summary>
        [ReNaming(DisplayedText="43 (2445 MHz)")] Channel43 ,
        /// <summary>
        /// ch = 44, frq = 2446
        /// </summary>
        [ReNaming(DisplayedText="44 (2446 MHz)")] Channel44 ,
        /// <summary>
        /// ch = 45, frq = 2447
        /// </summary>
        [ReNaming(DisplayedText="45 (2447 MHz)")] Channel45 ,
        /// <summary>
        /// ch = 46, frq = 2448
        /// </summary>
        [ReNaming(DisplayedText="46 (2448 MHz)")] Channel46 ,
        /// <summary>
        /// ch = 47, frq = 2449
        /// </summary>
        [ReNaming(DisplayedText="47 (2449 MHz)")] Channel47 ,
        /// <summary>
        /// ch = 48, frq = 2450
        /// </summary>
        [ReNaming(DisplayedText="48 (2450 MHz)")] Channel48 ,
        /// <summary>
        /// ch = 49, frq = 2451
        /// </summary>
        [ReNaming(DisplayedText="49 (2451 MHz)")] Channel49 ,
        /// <summary>
        /// ch = 50, frq = 2452
        /// </summary>
        [ReNaming(DisplayedText="50 (2452 MHz)")] Channel50 ,
        /// <summary>
        /// ch = 51, frq = 2453
        /// </summary>
        [ReNaming(DisplayedText="51 (2453 MHz)")] Channel51 ,
        /// <summary>
        /// ch = 52, frq = 2454
        /// </summary>
        [ReNaming(DisplayedText="52 (2454 MHz)")] Channel52 ,
        /// <summary>
        /// ch = 53, frq = 2455
        /// </summary>
        [ReNaming(DisplayedText="53 (2455 MHz)")] Channel53 ,
        /// <summary>
        /// ch = 54, frq = 2456
        /// </summary>
        [ReNaming(DisplayedText="54 (2456 MHz)")] Channel54 ,
        /// <summary>
        /// ch = 55, frq = 2457
        /// </summary>
        [ReNaming(DisplayedText="55 (2457 MHz)")] Channel55 ,
        /// <summary>
        /// ch = 56, frq = 2458
        /// </summary>
        [ReNaming(DisplayedText="56 (2458 MHz)")] Channel56 ,
        /// <summary>
        /// ch = 57, frq = 2459
        /// </summary>
        [ReNaming(DisplayedText="57 (2459 MHz)")] Channel57 ,
        /// <summary>
        /// ch = 58, frq = 2460
        /// </summary>
        [ReNaming(DisplayedText="58 (2460 MHz)")] Channel58 ,
        /// <summary>
        /// ch = 59, frq = 2461
        /// </summary>
        [ReNaming(DisplayedText="59 (2461 MHz)")] Channel59 ,
        /// <summary>
        /// ch = 60, frq = 2462
        /// </summary>
        [ReNaming(DisplayedText="60 (2462 MHz)")] Channel60 ,
        /// <summary>
        /// ch = 61, frq = 2463
        /// </summary>
        [ReNaming(DisplayedText="61 (2463 MHz)")] Channel61 ,
        /// <summary>
        /// ch = 62, frq = 2464
        /// </summary>
        [ReNaming(DisplayedText="62 (2464 MHz)")] Channel62 ,
        /// <summary>
        /// ch = 63, frq = 2465
        /// </summary>
        [ReNaming(DisplayedText="63 (2465 MHz)")] Channel63 ,
        /// <summary>
        /// ch = 64, frq = 2466
        /// </summary>
        [ReNaming(DisplayedText="64 (2466 MHz)")] Channel64 ,
        /// <summary>
        /// ch = 65, frq = 2467
        /// </summary>
        [ReNaming(DisplayedText="65 (2467 MHz)")] Channel65 ,
        /// <summary>
        /// ch = 66, frq = 2468
        /// </summary>
        [ReNaming(DisplayedText="66 (2468 MHz)")] Channel66 ,
        /// <summary>
        /// ch = 67, frq = 2469
        /// </summary>
        [ReNaming(DisplayedText="67 (2469 MHz)")] Channel67 ,
        /// <summary>
        /// ch = 68, frq = 2470
        /// </summary>
        [ReNaming(DisplayedText="68 (2470 MHz)")] Channel68 ,
        /// <summary>
        /// ch = 69, frq = 2471
        /// </summary>
        [ReNaming(DisplayedText="69 (2471 MHz)")] Channel69 ,
        /// <summary>
        /// ch = 70, frq = 2472
        /// </summary>
        [ReNaming(DisplayedText="70 (2472 MHz)")] Channel70 ,
        /// <summary>
        /// ch = 71, frq = 2473
        /// </summary>
        [ReNaming(DisplayedText="71 (2473 MHz)")] Channel71 ,
        /// <summary>
        /// ch = 72, frq = 2474
        /// </summary>
        [ReNaming(DisplayedText="72 (2474 MHz)")] Channel72 ,
        /// <summary>
        /// ch = 73, frq = 2475
        /// </summary>
        [ReNaming(DisplayedText="73 (2475 MHz)")] Channel73 ,
        /// <summary>
        /// ch = 74, frq = 2476
        /// </summary>
        [ReNaming(DisplayedText="74 (2476 MHz)")] Channel74 ,
        /// <summary>
        /// ch = 75, frq = 2477
        /// </summary>
        [ReNaming(DisplayedText="75 (2477 MHz)")] Channel75 ,
        /// <summary>
        /// ch = 76, frq = 2478
        /// </summary>
        [ReNaming(DisplayedText="76 (2478 MHz)")] Channel76 ,
        /// <summary>
        /// ch = 77, frq = 2479
        /// </summary>
        [ReNaming(DisplayedText="77 (2479 MHz)")] Channel77 ,
        /// <summary>
        /// ch = 78, frq = 2480
        /// </summary>
        [ReNaming(DisplayedText="78 (2480 MHz)")] Channel78 ,
        /// <summary>
        /// Not Available
        /// </summary>
        [ReNaming(DisplayedText="Not Available")] NA
    }
    #endregion

    #region Wifi G-Mode (802.11b/g/n) Channel Enumeration 
    /// <summary>
    /// Values are positions, not channel numbers. Channel1 is 0 and Channel13 is 12, so the channel
    /// number is the value plus one. NA is 13. Frequencies follow 2407 + 5 × channel, so channel 11
    /// gives 2462 MHz. This list ends at channel 13 and has no channel 14. A ChannelB value of 13
    /// (Channel14) therefore lands on NA if it is cast to this type, so conversions between the two
    /// types should go by name or by channel.
    /// </summary>
    public enum ChannelG
    {
        /// <summary>
        /// ch = 1, frq = 2412
        /// </summary>
        [ReNaming(DisplayedText="1 (2412 MHz)")] Channel1=0 ,
        /// <summary>
        /// ch = 2, frq = 2417
        /// </summary>
        [ReNaming(DisplayedText = "2 (2417 MHz)")] Channel2,
        /// <summary>
        /// ch = 3, frq = 2422
        /// </summary>
        [ReNaming(DisplayedText = "3 (2422 MHz)")] Channel3,
        /// <summary>
        /// ch = 4, frq = 2427
        /// </summary>
        [ReNaming(DisplayedText = "4 (2427 MHz)")] Channel4,
        /// <summary>
        /// ch = 5, frq = 2432
        /// </summary>
        [ReNaming(DisplayedText = "5 (2432 MHz)")] Channel5,
        /// <summary>
        /// ch = 6, frq = 2437
        /// </summary>
        [ReNaming(DisplayedText = "6 (2437 MHz)")] Channel6,
        /// <summary>
        /// ch = 7, frq = 2442
        /// </summary>
        [ReNaming(DisplayedText = "7 (2442 MHz)")] Channel7,
        /// <summary>
        /// ch = 8, frq = 2447
        /// </summary>
        [ReNaming(DisplayedText = "8 (2447 MHz)")] Channel8,
        /// <summary>
        /// ch = 9, frq = 2452
        /// </summary>
        [ReNaming(DisplayedText = "9 (2452 MHz)")] Channel9,
        /// <summary>
        /// ch = 10, frq = 2457
        /// </summary>
        [ReNaming(DisplayedText = "10 (2457 MHz)")] Channel10,
        /// <summary>
        /// ch = 11, frq = 2462
        /// </summary>
        [ReNaming(DisplayedText = "11 (2462 MHz)")] Channel11,
        /// <summary>
        /// ch = 12, frq = 2467
        /// </summary>
        [ReNaming(DisplayedText = "12 (2467 MHz)")] Channel12,
        /// <summary>
        /// ch = 13, frq = 2472
        /// </summary>
        [ReNaming(DisplayedText = "13 (2472 MHz)")] Channel13,
        /// <summary>
        /// Not Available
        /// </summary>
        [ReNaming(DisplayedText = "Not Available")] NA
    }
    #endregion

    #region Wifi N-Mode (802.11a/n) Channel Enumeration 
    /// <summary>
    /// Member values are positions in the list, not channel numbers. Channel1 is 0, Channel13 is
    /// 12, and Channel36 follows as 13. Any code that needs the real channel or frequency must map
    /// the member rather than cast it. Inserting, removing or reordering a member shifts every
    /// later value, including the FourtyMHz entries and NA. That changes the meaning of any integer
    /// already stored or sent for this type.
    /// </summary>
    public enum ChannelN
    {
        /// <summary>
        /// ch = 1, frq = 2412
        /// </summary>
        [ReNaming(DisplayedText=  "1 (2412 MHz)")]  Channel1=0 ,
        /// <summary>
        /// ch = 2, frq = 2417
        /// </summary>
        [ReNaming(DisplayedText = "2 (2417 MHz)")]  Channel2,
        /// <summary>
        /// ch = 3, frq = 2422
        /// </summary>
        [ReNaming(DisplayedText = "3 (2422 MHz)")]  Channel3,
        /// <summary>
        /// ch = 4, frq = 2427
        /// </summary>
        [ReNaming(DisplayedText = "4 (2427 MHz)")]  Channel4,
        /// <summary>
        /// ch = 5, frq = 2432
        /// </summary>
        [ReNaming(DisplayedText = "5 (2432 MHz)")]  Channel5,
        /// <summary>
        /// ch = 6, frq = 2437
        /// </summary>
        [ReNaming(DisplayedText = "6 (2437 MHz)")]  Channel6,
        /// <summary>
        /// ch = 7, frq = 2442
        /// </summary>
        [ReNaming(DisplayedText = "7 (2442 MHz)")]  Channel7,
        /// <summary>
        /// ch = 8, frq = 2447
        /// </summary>
        [ReNaming(DisplayedText = "8 (2447 MHz)")]  Channel8,
        /// <summary>
        /// ch = 9, frq = 2452
        /// </summary>
        [ReNaming(DisplayedText = "9 (2452 MHz)")]  Channel9,
        /// <summary>
        /// ch = 10, frq = 2457
        /// </summary>
        [ReNaming(DisplayedText = "10 (2457 MHz)")]  Channel10,
        /// <summary>
        /// ch = 11, frq = 2462
        /// </summary>
        [ReNaming(DisplayedText = "11 (2462 MHz)")]  Channel11,
        /// <summary>
        /// ch = 12, frq = 2467
        /// </summary>
        [ReNaming(DisplayedText = "12 (2467 MHz)")]  Channel12,
        /// <summary>
        /// ch = 13, frq = 2472
        /// </summary>
        [ReNaming(DisplayedText = "13 (2472 MHz)")]  Channel13,            
        /// <summary>
        /// ch = 36, frq = 5180
        /// </summary>
        [ReNaming(DisplayedText = "36 (5180 MHz)")]  Channel36,
        /// <summary>
        /// ch = 40, frq = 5200
        /// </summary>
        [ReNaming(DisplayedText = "40 (5200 MHz)")]  Channel40,
        /// <summary>
        /// ch = 44, frq = 5220
        /// </summary>
        [ReNaming(DisplayedText = "44 (5220 MHz)")]  Channel44,
        /// <summary>
        /// ch = 48, frq = 5240
        /// </summary>
        [ReNaming(DisplayedText = "48 (5240 MHz)")] Channel48,
        /// <summary>
        /// ch = 52, frq = 5260
        /// </summary>
        [ReNaming(DisplayedText = "52 (5260 MHz)")]  Channel52,
        /// <summary>
        /// ch = 56, frq = 5280
        /// </summary>
        [ReNaming(DisplayedText = "56 (5280 MHz)")]  Channel56,
        /// <summary>
        /// ch = 60, frq = 5300
        /// </summary>
        [ReNaming(DisplayedText = "60 (5300 MHz)")]  Channel60,
        /// <summary>
        /// ch = 64, frq = 5320
        /// </summary>
        [ReNaming(DisplayedText = "64 (5320 MHz)")]  Channel64,
        /// <summary>
        /// ch = 100, frq = 5500
        /// </summary>
        [ReNaming(DisplayedText = "100 (5500 MHz)")] Channel100,
        /// <summary>
        /// ch = 104, frq = 5520
        /// </summary>
        [ReNaming(DisplayedText = "104 (5520 MHz)")] Channel104,
        /// <summary>
        /// ch = 108, frq = 5540
        /// </summary>
        [ReNaming(DisplayedText = "108 (5540 MHz)")] Channel108,
        /// <summary>
        /// ch = 112, frq = 5560
        /// </summary>
        [ReNaming(DisplayedText = "112 (5560 MHz)")] Channel112,
        /// <summary>
        /// ch = 116, frq = 5580
        /// </summary>
        [ReNaming(DisplayedText = "116 (5580 MHz)")] Channel116,
        /// <summary>
        /// ch = 120, frq = 5600
        /// </summary>
        [ReNaming(DisplayedText = "120 (5600 MHz)")] Channel120,
        /// <summary>
        /// ch = 124, frq = 5620
        /// </summary>
        [ReNaming(DisplayedText = "124 (5620 MHz)")] Channel124,
        /// <summary>
        /// ch = 128, frq = 5640
        /// </summary>
        [ReNaming(DisplayedText = "128 (5640 MHz)")] Channel128,
        /// <summary>
        /// ch = 132, frq = 5660
        /// </summary>
        [ReNaming(DisplayedText = "132 (5660 MHz)")] Channel132,
        /// <summary>
        /// ch = 136, frq = 5680
        /// </summary>
        [ReNaming(DisplayedText = "136 (5680 MHz)")] Channel136,
        /// <summary>
        /// ch = 140, frq = 5700
        /// </summary>
        [ReNaming(DisplayedText = "140 (5700 MHz)")] Channel140,
        /// <summary>
        /// ch = 149, frq = 5745
        /// </summary>
        [ReNaming(DisplayedText = "149 (5745 MHz)")] Channel149,
        /// <summary>
        /// ch = 153, frq = 5765
        /// </summary>
        [ReNaming(DisplayedText = "153 (5765 MHz)")] Channel153,
        /// <summary>
        /// ch = 157, frq = 5785
        /// </summary>
        [ReNaming(DisplayedText = "157 (5785 MHz)")] Channel157,
        /// <summary>
        /// ch = 161, frq = 5805
        /// </summary>
        [ReNaming(DisplayedText = "161 (5805 MHz)")] Channel161,
        /// <summary>
        /// ch = 165, frq = 5825
        /// </summary>
        [ReNaming(DisplayedText = "165 (5825 MHz)")] Channel165,
        /// <summary>
        /// ch = 3, frq = 2422
        /// </summary>
        [ReNaming(DisplayedText = "1,+1 or 5,-1 (2422 MHz)")]  FourtyMHz1,
        /// <summary>
        /// ch = 4, frq = 2427
        /// </summary>
        [ReNaming(DisplayedText = "2,+1 or 6,-1 (2427 MHz)")]  FourtyMHz2,
        /// <summary>
        /// ch = 5, frq = 2432
        /// </summary>
        [ReNaming(DisplayedText = "3,+1 or 7,-1 (2432 MHz)")]  FourtyMHz3,
        /// <summary>
        /// ch = 6, frq = 2437
        /// </summary>
        [ReNaming(DisplayedText = "4,+1 or 8,-1 (2437 MHz)")]  FourtyMHz4,
        /// <summary>
        /// ch = 7, frq = 2442
        /// </summary>
        [ReNaming(DisplayedText = "5,+1 or 9,-1 (2442 MHz)")]  FourtyMHz5,
        /// <summary>
        /// ch = 8, frq = 2447
        /// </summary>
        [ReNaming(DisplayedText = "6,+1 or 10,-1 (2447 MHz)")]  FourtyMHz6,
        /// <summary>
        /// ch = 9, frq = 2452
        /// </summary>
        [ReNaming(DisplayedText = "7,+1 or 11,-1 (2452 MHz)")]  FourtyMHz7,
        /// <summary>
        /// ch = 10, frq = 2457
        /// </summary>
        [ReNaming(DisplayedText = "8,+1 or 12,-1 (2457 MHz)")]  FourtyMHz8,
        /// <summary>
        /// ch = 11, frq = 2462
        /// </summary>
        [ReNaming(DisplayedText = "9,+1 or 13,-1 (2462 MHz)")]  FourtyMHz9,
        /// <summary>
        /// ch = 38, frq = 5190
        /// </summary>
        [ReNaming(DisplayedText = "36,+1 or 40,-1 (5190 MHz)")] FourtyMHz10,
        /// <summary>
        /// ch = 46, frq = 5230
        /// </summary>
        [ReNaming(DisplayedText = "44,+1 or 48,-1 (5230 MHz)")] FourtyMHz11,
        /// <summary>
        /// ch = 54, frq = 5270
        /// </summary>
        [ReNaming(DisplayedText = "52,+1 or 56,-1 (5270 MHz)")] FourtyMHz12,
        /// <summary>
        /// ch = 62, frq = 5310
        /// </summary>
        [ReNaming(DisplayedText = "60,+1 or 64,-1 (5310 MHz)")] FourtyMHz13,
        /// <summary>
        /// ch = 102, frq = 5510
        /// </summary>
        [ReNaming(DisplayedText = "100,+1 or 104,-1 (5510 MHz)")] FourtyMHz14,
        /// <summary>
        /// ch = 110, frq = 5550
        /// </summary>
        [ReNaming(DisplayedText = "108,+1 or 112,-1 (5550 MHz)")] FourtyMHz15,
        /// <summary>
        /// ch = 118, frq = 5590
        /// </summary>
        [ReNaming(DisplayedText = "116,+1 or 120,-1 (5590 MHz)")] FourtyMHz16,
        /// <summary>
        /// ch = 126, frq = 5630
        /// </summary>
        [ReNaming(DisplayedText = "124,+1 or 128,-1 (5630 MHz)")] FourtyMHz17,
        /// <summary>
        /// ch = 134, frq = 5670
        /// </summary>
        [ReNaming(DisplayedText = "132,+1 or 136,-1 (5670 MHz)")] FourtyMHz18,
        /// <summary>
        /// ch = 151, frq = 5755
        /// </summary>
        [ReNaming(DisplayedText = "149,+1 or 153,-1 (5755 MHz)")] FourtyMHz19,
        /// <summary>
        /// ch = 159, frq = 5795
        /// </summary>
        [ReNaming(DisplayedText = "157,+1 or 161,-1 (5795 MHz)")] FourtyMHz20,
        /// <summary>
        /// Not Available
        /// </summary>
        [ReNaming(DisplayedText = "Not Available")] NA,

    }
    #endregion
    


}
