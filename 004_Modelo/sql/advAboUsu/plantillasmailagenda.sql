-- advAboUsu: the mail templates the agenda sends for appointments; id is the identity.
CREATE TABLE [dbo].[plantillasmailagenda] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [asunto] nvarchar(255) NULL,
    [texto] nvarchar(max) NULL,
    CONSTRAINT [PK_plantillasmailagenda] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
