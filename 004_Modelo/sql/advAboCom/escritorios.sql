-- advAboCom: each operator's (codope) desktops of the main menu, in their order; actual marks the current one; idEscritorio is the identity.
CREATE TABLE [dbo].[escritorios] (
    [idEscritorio] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [codope] int NULL,
    [actual] bit NOT NULL DEFAULT ((0)),
    [orden] int NULL,
    CONSTRAINT [PK_escritorios] PRIMARY KEY CLUSTERED ([idEscritorio] ASC)
)
GO
